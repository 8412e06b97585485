/*
 * Slides toward SpearPoint until within StopDistance, dropping a FlameSpot at SpearPoint every
 * 0.25 s of unpaused time, roughly eight in all. It is destroyed at 2 s, and a respawn also
 * removes it.
 */
using UnityEngine;

public class FlameSpear : MonoBehaviour {

	public GameObject Target;
	
	public float StopDistance;
	public float mySpeed;
	public float LifeTime = 0;
	
	public float SpawnTime = 0;
	
	public GameObject SpearPoint;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GuiManager.Instance.Paused == false){
		 Vector3 Position = transform.position;
	
		Vector3 targetPos = SpearPoint.transform.position;
		if (Vector3.Distance (Position, targetPos) > StopDistance)
     {
	        	
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
			
	}
		
		LifeTime+=Time.deltaTime;
		SpawnTime+=Time.deltaTime;
		
		if(LifeTime<=2f) {
			if(SpawnTime >=0.25f) {
				Instantiate(Resources.Load ("FlameSpot"), SpearPoint.transform.position, SpearPoint.transform.rotation);
				SpawnTime = 0;
			}
		}
		if(LifeTime >= 2f) {
			Destroy(gameObject);
		}
		
		
		
		}
		if(GuiManager.Instance.respawn == true) {
			Destroy(gameObject);
		}
		
	}
	
	void OnTriggerEnter(Collider col) {
		
			
			
			// Hurts the player only outside the invincibility window, but unlike the other hazards
			// it does not start one.
			if(col.gameObject.name.Equals("Edward") && Edward.Instance.InvincibilityFrame == false) {
				Edward.Instance.TakeDamage(GuiManager.Instance.AphidDamageAlter);
			}
			
		
	}
}
