/*
 * Drives an enemy that stays idle for one second of stasis, then walks at and faces its target,
 * winds up, lunges and resets in a timed cycle. RunUpdate is the per-frame entry: while attacking
 * it calls AttackHero, which picks windup or strike from the Windup timer. Only the strike sets
 * Lethal, which OnCollisionEnter needs before hurting Edward. Kills go to the current event's
 * UniversalSpawnScript and, once their first phase is complete, to the pillar or platform event.
 */
using UnityEngine;

public class Aphid : Enemy {
	public AudioClip AphidAttack;
	public AudioClip AphidDeath;
	public int AphidDamage = 10;
	public GameObject AphidStrike;
	public bool Lethal;
	public float Windup;
	public AudioClip AphidWindup;
	public float WindupThreshold = 1.0f;
	public float TimeBeforeDie;
	public float StasisTime;
	
	/// <summary>
	/// Each call moves the aphid 0.5 units toward AphidStrike, so the lunge advances on every
	/// strike frame.
	/// </summary>
	void  ATKStrike()
	{
		Vector3 currentPos = this.transform.position;
		Vector3 targetPos = AphidStrike.transform.position;
		
		Instantiate(Resources.Load("AphidAssault"), transform.position, transform.rotation);
		mySpeed = 0.5f;
		currentPos = targetPos - currentPos; // get difference vector
		
		currentPos = currentPos.normalized * mySpeed; // Normalize it (make its length 1.0) and then scale by speed
		
		this.transform.position += currentPos;
		
		
		
	}
	void  ATKWindup()
	{
		
		Instantiate(Resources.Load("AphidWindup"), transform.position, transform.rotation);
		
		
		
		
	}
	
	
	protected override void AttackHero()
	{
		
		
		base.AttackHero();
		
		// With WindupThreshold 1.0, Windup below 1.0 shows windup effects, 1.0 up to 2.0 strikes,
		// and reaching 2.0 resets the cycle.
		if(Windup >= WindupThreshold)
		{
			// The attack clip starts once, on the first strike frame.
			if(audio.clip != AphidAttack)
			{
			audio.clip  = AphidAttack;
			audio.loop = false;
			audio.Play();
			audio.volume = GuiManager.Instance.SoundVolume;
			}
			ATKStrike();
			Lethal = true;
			
		}
		
		else{
			ATKWindup();}
		
		// Clearing Windup and attacking ends the attack, and mySpeed goes back to 0.3 after the
		// strike set it to 0.5.
		if(Windup >= (WindupThreshold +1.0f))
		{
			Windup = 0.0f;
			attacking = false;
			Lethal = false;
			mySpeed = 0.3f;
		}
		
	}
	/// <summary>
	/// Finishes a non-frozen death after its tumble: it counts the kill, picks the spark by Frozen,
	/// then hands off to the base death.
	/// </summary>
	public void DieNow()
	{
		
		UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
		CurrentEvent.EnemiesKilled ++;
		if(FourPillarsEvent.Instance != null && FourPillarsEvent.Instance.Phase1Complete) FourPillarsEvent.Instance.AphidKills ++;
		if(StonePlatformEvent.Instance != null && StonePlatformEvent.Instance.Phase1Complete) StonePlatformEvent.Instance.AphidKills ++;
		
		if(Frozen == false)
		{
			Instantiate(Resources.Load("AphidSpark"), transform.position, transform.rotation);
		}
		
		if(Frozen == true)
		{
			Instantiate(Resources.Load("IceSparkSmall"), transform.position, transform.rotation);
			
		}
		base.Death();
	}
	public override void Death()
	{
		// The guard keeps further lethal hits from adding force again or starting a second tumble.
		if (bDying == true)
		{
			return;
		}
		bDying = true;
		TimeBeforeDie = 0.0f;
		
		// Pushes the body away from Edward's position and spins it for the fall that RunUpdate
		// plays out.
		rigidbody.AddExplosionForce( 600.0f, Edward.Instance.transform.position, 10.0f, 10.0f, ForceMode.Acceleration);
		
		rigidbody.AddRelativeTorque(new Vector3(Random.value * 90.0f, Random.value * 90.0f, Random.value * 90.0f));
		// A frozen aphid skips the tumble: it counts the kill here and is removed at once.
		if(Frozen == true)
		{
			Instantiate(Resources.Load("IceSparkSmall"), transform.position, transform.rotation);
			UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
			CurrentEvent.EnemiesKilled ++;
			if(FourPillarsEvent.Instance != null && FourPillarsEvent.Instance.Phase1Complete) FourPillarsEvent.Instance.AphidKills ++;
			if(StonePlatformEvent.Instance != null && StonePlatformEvent.Instance.Phase1Complete) StonePlatformEvent.Instance.AphidKills ++;
			Destroy(gameObject);
			
			
		}
	}
	
	protected override void movetohero()
	{	base.movetohero();
		this.transform.LookAt(Target.transform);
		
	}
	
	void OnCollisionEnter(Collision col)
	{ 
		if (bDying == true)
		{
			return;
		}
		// Damage lands only during the strike, and setting InvincibilityFrame blocks repeat hits
		// while it stays set.
		if(col.gameObject.name.Equals("Edward") && Lethal == true && Edward.Instance.InvincibilityFrame == false)
		{
			Edward.Instance.TakeDamage(AphidDamage);
			Edward.Instance.InvincibilityFrame = true;
		}
	}
	protected override void RunUpdate()
	{
		
		StasisTime -= Time.deltaTime;
		// StasisTime starts at 1.0 in Start, so nothing happens for the first second after
		// spawning.
		if (StasisTime <= 0.0f)
			
		{
			if(attacking == false)
			{
				movetohero();
			}
			
			if (bDying == true)
			{
				print ("I should be dying now" + TimeBeforeDie);
				TimeBeforeDie += Time.deltaTime;
				// Rotation is locked and velocity pulled down by 0.1 each frame while the body
				// falls; after 0.5 seconds DieNow completes the death.
				rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				rigidbody.velocity -= new Vector3(0, 0.1f, 0);       
				
				
				
				if(TimeBeforeDie >= 0.5)
				{
					DieNow();}
			}
			
			else
			{
				
				
				
				
				
				Touchground();
				base.RunUpdate();
				if(attacking == true)
				{
					// The windup sound starts once, on the first windup frame of each attack.
					if(Windup < WindupThreshold && audio.clip != AphidWindup)
					{
					audio.clip  = AphidWindup;
					audio.loop = false;
					audio.volume = GuiManager.Instance.SoundVolume;
					audio.Play();
					}
					AttackHero();
					Windup += Time.deltaTime;
				}
				
				
			}
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
		StasisTime = 1.0f;
		Health = 10;
		RunStart();
		StopDistance = 8.0f;
		
		Instantiate(Resources.Load("AphidSpawn"), transform.position, transform.rotation);
		WindupThreshold = GuiManager.Instance.AphidWindupThreshold;
		AphidDamage = GuiManager.Instance.AphidDamageAlter;
	}
	private void Touchground()
	{
		if (bDying==true)
		{
			return;
		}
		// A ground hit more than 1.5 below the ray origin lowers the aphid by the distance minus
		// 2, so a hit at 3.0 moves it down 1.0.
		Ray myRay = new Ray(transform.position + Vector3.up, -Vector3.up);  //Shoot a ray straight down from a point directly above the position of my enemies.
		RaycastHit myHit = new RaycastHit();
		if(Physics.Raycast(myRay,out myHit))
		{
			if(myHit.collider.gameObject.tag.Equals("Ground"))
			{
				if(myHit.distance > 1.50f) //If the ray collides with the ground tagged object, and has a hit distance greater than 1.5
				{
					transform.localPosition -= new Vector3(0,myHit.distance - 2.0f, 0);  //Move down by that distance -2.0.
					
				}
			}
		}
	}
	
	
	public override void takedamage(int damage)
	{
		Health -= damage;
		
		Instantiate(Resources.Load("HitSpark"), transform.position, transform.rotation);
		if(Health <= 0)
		{ 
			 
			Death();
			
		}
	}
}
