using UnityEngine;

public class AngelStatue : MonoBehaviour {
	public bool HasActivated;
	public GameObject ActivateLight;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Activates only once per statue and records it as the current checkpoint for respawning.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{ 
		if(col.gameObject.name.Equals("Edward") && HasActivated == false)
		{

			ActivateLight.gameObject.SetActive(true); 
			GuiManager.Instance.CheckPointReached = true;
			GuiManager.Instance.CurrentCheckpoint = this.gameObject;
			HasActivated = true;

		}

	}
}
