/*
 * Damages the player from a flame or projectile object. Start reads the damage from GuiManager and
 * picks the lifetime by ObjectType: the GuiManager value for type 1 or a fixed 7.5 s for type 2.
 * Limited objects are removed once that time passes, and any frost bolt touching one destroys it.
 */
using UnityEngine;

public class GargoyleFlame : MonoBehaviour {
	public int AphidDamage;
	public float LifeTime = 0;
	public bool LifeTimeLimited = false;
	
	public GameObject Weilder;
	
	public float LifeTimeThreshold;
	
	public int ObjectType;
	
	public int HitCount = 0; 
	public float Triplecollison = 0; 
	// Use this for initialization
	void Start () {
	
	AphidDamage = GuiManager.Instance.AphidDamageAlter;
	
	if(ObjectType == 1) {
	LifeTimeThreshold = GuiManager.Instance.AphidWindupThreshold;
	}
	
	if(ObjectType == 2) {
	LifeTimeThreshold = 7.5f;
	}
	}
	
	// Update is called once per frame
	void Update () {
		if(GuiManager.Instance.Paused == false){
			
			// HitCount works as a one-second window. The timer starts after the first collision
			// and resets the count once a second of unpaused time has passed.
			if(HitCount >= 1) {
				
			 Triplecollison+=Time.deltaTime;
			 if(Triplecollison >= 1) {
				HitCount = 0;
			 	Triplecollison = 0; 
			 }
			}
			
			if(ObjectType > 0) {
				audio.volume = GuiManager.Instance.SoundVolume;
			
      	 }
			
		if(LifeTimeLimited == true){
		LifeTime+=Time.deltaTime;
			if(LifeTime >= LifeTimeThreshold || GuiManager.Instance.respawn == true) {
				Destroy(gameObject);
			}
		}
		}
		
		if(ObjectType == 2 && GuiManager.Instance.respawn == true) {
			Destroy(gameObject);
		}
	}
	void OnCollisionEnter(Collision col) {
		Enemy W = Weilder.GetComponent<Enemy>();
		if(col.gameObject.name.Equals("Edward")) {
			
				
					HitCount+=1;
				
					// Three collisions inside that window, such as hits at 0, 0.3 and 0.6 s, deal
					// 100 damage regardless of invincibility. Ordinary damage still waits for the
					// invincibility window to end.
					if(HitCount >= 3) {
						Edward.Instance.TakeDamage(100);
				}
				if(Edward.Instance.InvincibilityFrame == false) {
				Edward.Instance.InvincibilityFrame = true;
				Edward.Instance.TakeDamage(AphidDamage);
					}
			
		}
	}
	void OnTriggerEnter(Collider col) {
		
			
			
			if(col.gameObject.name.Equals("Edward") && Edward.Instance.InvincibilityFrame == false) {
				Edward.Instance.InvincibilityFrame = true;
				Edward.Instance.TakeDamage(AphidDamage);
			}
			
			if(col.gameObject.GetComponent<FrostBoltProjectile>() != null) {
				Destroy(gameObject);
			}
		
	}
}
