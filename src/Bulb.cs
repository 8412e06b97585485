/*
 * Spawns an Aphid prefab at BulbSpawnPoint every SpawnThreshold seconds and hides the spout and
 * light while frozen. Each spawn raises the current event's TotalSpawns, and each death raises its
 * EnemiesKilled and, after the platform event's first phase, BulbKills.
 */
using UnityEngine;

public class Bulb : Enemy {
	public GameObject BulbSpawnPoint;
	public float SpawnTimer;
	public int MaxHealth = 30;
	public float SpawnThreshold = 6.0f;
	public GameObject Spout;
	public GameObject AmbeinceLight;
	public override void Death() {
		
		base.Death();
		
		if(Frozen == false)
		{
			Instantiate(Resources.Load("BulbSpark"), transform.position, transform.rotation);
		}
		if(Frozen == true)
		{
			Instantiate(Resources.Load("IceSparkMedium"), transform.position, transform.rotation);
			
		}
		UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
		CurrentEvent.EnemiesKilled ++;
		if(StonePlatformEvent.Instance != null && StonePlatformEvent.Instance.Phase1Complete) StonePlatformEvent.Instance.BulbKills ++;
		
		
	}
	
	/// <summary>
	/// Repeats the frozen toggle from RunUpdate, so the spout and light follow Frozen every frame.
	/// </summary>
	void  Update(){
		
		Debug.Log ("I is updating")	;	
		if (Frozen ==true) {
			Spout.gameObject.SetActive (false);
				AmbeinceLight.gameObject.SetActive(false);
			}
			if (Frozen == false) {
				Spout.gameObject.SetActive (true);	
				AmbeinceLight.gameObject.SetActive(true);
		}
	}
	protected override void RunUpdate()
	{
		if (Frozen ==true) {
			Spout.gameObject.SetActive (false);
			AmbeinceLight.gameObject.SetActive(false);
		}
		if (Frozen == false) {
			Spout.gameObject.SetActive (true);	
			AmbeinceLight.gameObject.SetActive(true);
		}

	
		
		base.RunUpdate();
		
		{
			SpawnTimer +=Time.deltaTime;
			// With a threshold of 6.0 an aphid appears about every six seconds, as the timer
			// restarts at zero after each spawn.
			if (SpawnTimer >= SpawnThreshold)
			{
				print ("aphid should spawn");
				audio.volume = GuiManager.Instance.SoundVolume;
				audio.Play();
				GameObject Aphid = Resources.Load("Aphid") as GameObject;
				Instantiate(Aphid,BulbSpawnPoint.transform.position,BulbSpawnPoint.transform.rotation);
				SpawnTimer = 0.0f;
				UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
				CurrentEvent.TotalSpawns ++;
				
			}	
		}
		
		
		
		
	}
	
	// Use this for initialization
	void  Start(){
		
		Health = MaxHealth;
		
		RunStart();
		mySpeed = 0.0f;
		SpawnThreshold = GuiManager.Instance.BulbSpawnThreshold;
		
	}	
	public override void takedamage(int damage) 
	{
		Health -= damage;
		// The hit spark shows only while health stays above 9: with 30 health and hits of 10, the
		// first two hits spark and the third kills.
		if (Health > 9)
		{
			Instantiate(Resources.Load("BulbHitSpark"), transform.position, transform.rotation);
		}
		if (Health <= 0)
		{
			Death();
		}
	}
}
