using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {
	public float DestroyCountdown = 2.0f;
	public bool SoundPlayed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (SoundPlayed == false) 
		{
		audio.volume = GuiManager.Instance.SoundVolume;
		}
		DestroyCountdown -= Time.deltaTime;
		// With the default 2.0 countdown the sound plays about 0.1 s after spawn, once; the object
		// is removed at zero.
		if (DestroyCountdown <1.9f && SoundPlayed == false)
		{
			
			audio.Play();
			SoundPlayed = true;
			
		}
		if (DestroyCountdown <=0)
		{
			Destroy(gameObject);
			
		}
	
	}
}
