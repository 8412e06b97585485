/*
 * Moves an enemy bolt a fixed distance each unpaused frame toward Lure (types 1 and 3) or the
 * player (type 2), and damages the player on contact. Each type sets its own speed after moving,
 * so the first frame uses the inspector value. Type 1 vanishes at 3 s. Type 2 halts at 3 s and at
 * 6 s bursts into a FlameSpotLarge.
 */
using UnityEngine;

public class FireBoltProjectile : MonoBehaviour {

	public GameObject Lure;
	public int ProjectileType;
	public GameObject Target;
	public float mySpeed = 0.3f;
	
	public float LifeTime = 0;
	// Use this for initialization
	void Start () {
		Target = GameObject.Find("Edward");
	}
	
	// Update is called once per frame
	void Update () {
		if(GuiManager.Instance.Paused == false){
		
		
		if(ProjectileType == 1) {
				Vector3 Position = transform.position;
	
		Vector3 targetPos = Lure.transform.position;
			
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
			mySpeed = 0.5f;
		}
		
		if(ProjectileType == 2) {
				Vector3 Position = transform.position;
	
		Vector3 targetPos = Target.transform.position;
			
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
			mySpeed = 0.15f;
		}
		
		if(ProjectileType == 3) {
				Vector3 Position = transform.position;
	
		Vector3 targetPos = Lure.transform.position;
			
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
			mySpeed = 0.6f;
		}
		
		LifeTime+=Time.deltaTime;
		
		if(LifeTime >= 3f) {
			if(ProjectileType == 2) {
				mySpeed = 0;
				if(LifeTime >= 6) {
					Instantiate(Resources.Load ("FlameSpotLarge"), transform.position, transform.rotation);
					Debug.Log("burn baby burn");
					Destroy(gameObject);
				}
			}
			if(ProjectileType == 1)
			{
			Destroy(gameObject);
			}
			
		}
		
		
		}
		
		// Respawn removes the bolt even while the game is paused.
		if(GuiManager.Instance.respawn == true) {
			Destroy(gameObject);
		}
		
	}
	
	void OnTriggerEnter(Collider col) {
		
			
			
			// Damage applies only outside the player's invincibility window and opens a new one.
			// Types 1 and 2 leave a flame patch and vanish, while type 3 slows the player and
			// keeps flying.
			if(col.gameObject.name.Equals("Edward") && Edward.Instance.InvincibilityFrame == false) {
				Edward.Instance.TakeDamage(GuiManager.Instance.AphidDamageAlter);
				Edward.Instance.InvincibilityFrame = true;
				if(ProjectileType == 1 || ProjectileType == 2) {
					Instantiate(Resources.Load ("FlameSpotLarge"), transform.position, transform.rotation);
					Destroy(gameObject);
				}
				if(ProjectileType == 3) {
					Edward.Instance.Slowed = true;
				}
			}
			
			if(ProjectileType == 1 && col.gameObject.name.Equals("Hedge")) {
				Instantiate(Resources.Load ("FlameSpotLarge"), transform.position, transform.rotation);
					Destroy(gameObject);
			}
		
	}
}
