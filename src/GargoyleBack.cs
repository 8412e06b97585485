/*
 * Acts as a gargoyle's hittable weak point: Update copies its freeze state and timer onto MainBody
 * each frame, and its death flags the GargoyleGaurd as dying. Its takedamage skips the barrier and
 * armor checks and sparks on every hit. Instantiate after Destroy still works because Unity
 * destroys the object at the end of the frame.
 */
using UnityEngine;

public class GargoyleBack : Enemy {
	// Use this for initialization
		public GameObject MainBody;
	void Start () {
		Health = 30f;
	}
	
	// Update is called once per frame
	void Update () {
		
		Enemy Body = MainBody.gameObject.GetComponent<Enemy>();
		
		if(freezetime <= 0) {
				Frozen = false;

			}
		
		
			if(Frozen == true) {
			Body.Frozen = true;
			}
				if(Frozen == false) {
			Body.Frozen = false;
			}
			
			Body.freezetime = freezetime;
	}
	
	 public override void Death()
    {
		GargoyleGaurd Guard = MainBody.gameObject.GetComponent<GargoyleGaurd>();
		Guard.isDying = true;
		Destroy(gameObject);
		Instantiate(Resources.Load ("OrbHitSpark"), transform.position, transform.rotation);
    }
	public override void takedamage(int damage)
	{
		Health-=damage;
		Instantiate(Resources.Load ("HitSpark"), transform.position, transform.rotation);
		if (Health <= 0)
		{
            Death();
		}
	}
}
