/*
 * Pulses the attached light's range between 0 and 60 at 15 units per second, so each way takes
 * about four seconds.
 */
using UnityEngine;

public class CheckpointGlow : MonoBehaviour {
	public Light Glowy;
	public float LightGlow;
	public bool Growing;

	// Use this for initialization
	void    Start () {
	}
	
	// Update is called once per frame
	void    Update () {
		Glowy = gameObject.GetComponent<Light>();
		// The range is set before this frame's step, so the light shows the value from the
		// previous frame.
		Glowy.range = LightGlow;
		if (Growing == true)
		{
			LightGlow += Time.deltaTime*15.0f ;
			if (LightGlow >= 60) 
			{
				Growing = false;
			}
		}
		if (Growing == false)
		{
			LightGlow -= Time.deltaTime*15.0f;
			if (LightGlow <= 0) 
			{
				Growing = true;
			}
		}
	
	}
}
