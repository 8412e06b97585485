using UnityEngine;

/// <summary>
/// Gate that spins its pentagram and disables itself when the event ends or, if timed, after
/// GateTime seconds.
/// </summary>
public class GateScript : MonoBehaviour
{
	
	public float 
		DeathTime;

	public GameObject
		PentaGramMesh;

	public bool
		TimedGate;

	public float
		GateTime;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GuiManager.Instance.Paused == false) {
						PentaGramMesh.transform.Rotate (0, 1, 0);

						if (GuiManager.Instance.EventFinished) {
								// Adds to the base rotation, so a finishing gate turns 6 degrees
								// per frame.
								PentaGramMesh.transform.Rotate (0, 5, 0);
								DeathTime += Time.deltaTime;

								if (DeathTime >= 1.5f) {

										Instantiate (Resources.Load ("GateDisable"), transform.position, transform.rotation);
										this.gameObject.SetActive (false);
										DeathTime = 0;
								}

						}

						// Both branches use the same DeathTime, so a timed gate counts its own
						// time only while no event is finishing.
						else if (TimedGate == true) {

								DeathTime += Time.deltaTime;
								if (DeathTime >= GateTime) {

										Instantiate (Resources.Load ("GateDisable"), transform.position, transform.rotation);
										DeathTime = 0;
										this.gameObject.SetActive (false);
								}
						}
				}
	}
}
