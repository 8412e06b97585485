using UnityEngine;

public class KillGargoyle : MonoBehaviour {
	public GameObject GarGar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When Edward enters, this mutes the first gargoyle guard clone found by name; it assumes one
	/// exists.
	/// </summary>
	public void OnTriggerEnter(Collider target)
	{
		if (target.gameObject.name.Equals("Edward"))
		{
			GarGar = GameObject.Find("Gargoyle Gaurd(Clone)");
			GargoyleGaurd Guard = GarGar.gameObject.GetComponent<GargoyleGaurd>();
			Guard.Muted = true;


		
		}
	
	}
}
