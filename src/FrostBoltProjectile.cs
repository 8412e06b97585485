/*
 * Flies the player's frost bolt toward Lure by mySpeed each unpaused frame and removes it after 5
 * s or on respawn. Hitting an Enemy-tagged collider freezes that enemy.
 */
using UnityEngine;

public class FrostBoltProjectile : MonoBehaviour {

	public GameObject Lure;
	
	
	public float LifeTime = 0f;
	public float mySpeed = 0.75f;
	
	public float FrozenLegnth = 5f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			LifeTime+=Time.deltaTime;
		
		if(GuiManager.Instance.respawn == true) {
			Destroy(gameObject);
		}
		if(GuiManager.Instance.Paused == false) {
			audio.volume = GuiManager.Instance.SoundVolume;
			Vector3 Position = transform.position;
		
		Vector3 targetPos = Lure.transform.position;
			
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
		
		}
		
		if(LifeTime >= 5f) {
			Destroy(gameObject);
		}
		
		
		
		}
		
	
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag.Equals("Enemy")) {
			Enemy HitEnemy = col.gameObject.GetComponent<Enemy>();
			// Frost-invulnerable or barrier-protected enemies are unaffected. Armored ones freeze
			// for half the time, so 5 s becomes 2.5 s. Enemy.FixedUpdate then counts freezetime
			// down.
			if(HitEnemy.FrostInvunerable == false) {
			if(HitEnemy.BarrierUp == false) {
				if(HitEnemy.ResistanceArmor == false) {
			HitEnemy.freezetime = FrozenLegnth;
			HitEnemy.Frozen = true;
				}
				
				if(HitEnemy.ResistanceArmor == true) {
					HitEnemy.freezetime = FrozenLegnth/2;
			HitEnemy.Frozen = true;
				}
			}
			}
		}
	}
}
