/*
 * Runs a melee enemy that walks until it is within StopDistance of Target and then attacks. During
 * the attack, Windup first spawns windup effects, then drives 2 seconds of axe spinning before the
 * cycle resets. Contact with the hero deals GargoyleDamage only while Lethal is true. Death throws
 * the body away from the hero, and DieNow completes the death 0.5 seconds later.
 */
using UnityEngine;

public class GargoyleSlayer : Enemy {

	public AudioClip
		GargoyleAttack,
		GargoyleDeath;
	
	public GameObject
		GargoyleStrike;

	public AudioClip
		GargoyleWindup;

	public bool
		Lethal;

	public float 
		WindupThreshold = 1; //Expect this to be altered from the GuiManager
		
	public float
		Windup;

	public float 
		TimeBeforeDie;

	public float
		TurnTime;

	public int
		GargoyleDamage = 10; //Also expect this to be altered from the GuiManager

	public GameObject
		BattleAxe;
	
	public float
		SpinSpeed,
		SpinTime;

	public bool
		AttackSound;

	private void ATKStrike()
	{

			// The angle added per call is SpinSpeed*SpinTime, so the spin speeds up over the
			// strike. For example, with SpinSpeed 10 the call at SpinTime 0.5 adds 5 degrees.
			SpinTime += Time.deltaTime;
		
			transform.Rotate(0, -SpinSpeed * SpinTime, 0);	

		mySpeed = 0.1f;

			Vector3 MyPosition = transform.position;
			Vector3 HeroPosition = Target.transform.position;
			MyPosition = HeroPosition - MyPosition;
			MyPosition = MyPosition.normalized * mySpeed;
			transform.position += MyPosition;


		// AttackSound makes the currently assigned clip play once per attack. AttackHero clears it
		// when the attack ends.
		if (AttackSound == false) {

						audio.loop = false;
						audio.Play ();
						AttackSound = true;
				}

	}
	
	private void ATKWindup()
	{

		Instantiate(Resources.Load("AphidWindup"), transform.position, transform.rotation);

	}

	protected override void AttackHero()
	{


		if(Windup >= WindupThreshold){
			BattleAxe.gameObject.SetActive(true);


			ATKStrike();



		}
		else {
			
			ATKWindup();
			
		}

		// With WindupThreshold 1, windup effects spawn from 0 to 1 second, the axe spins from 1 to
		// 3 seconds, and at 3 seconds the attack resets and walking resumes.
		if(Windup >= WindupThreshold + 2){

			AttackSound = false;

			BattleAxe.gameObject.SetActive(false);
			Windup = 0;
			attacking = false;
			Lethal = false;

			mySpeed = 0.3f;
			SpinTime = 0;
		}

	}
	
	public void DieNow()
	{
		
		UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
		CurrentEvent.EnemiesKilled++;	
		
		audio.clip = GargoyleDeath;
		audio.Play ();
		audio.volume = GuiManager.Instance.SoundVolume;
		audio.loop = false;

		// Frozen enemies get no spark here, because Death already spawned the ice effect for them.
		if(!Frozen)
		{
			Instantiate(Resources.Load("GargoyleSpark"), transform.position, transform.rotation);
		}
		
		base.Death();
		
	}
	
	// Die WITH STYLE!
	public override void Death()
	{
		
		
		
		if(bDying)
			return;
		
		Debug.Log ("ClassTriggerEnabled");
		bDying = true;
		TimeBeforeDie = 0;
		// The impulse of 600 comes from the hero's position with radius 10 and upward modifier 10,
		// so the body is thrown away from the hero. The random torque below adds up to 90 on each
		// axis.
		rigidbody.AddExplosionForce(600, Edward.Instance.transform.position, 10, 10, ForceMode.Impulse);
		rigidbody.AddRelativeTorque(new Vector3(Random.value * 90, Random.value * 90, Random.value * 90));
		
		if(Frozen)
		{
			Instantiate(Resources.Load("IceSparkMedium"), transform.position, transform.rotation);
			UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
			CurrentEvent.EnemiesKilled++;		
			Destroy(gameObject);
		}
		
	}
	
	// Move Towards the hero
	protected override void movetohero ()
	{
		
		Vector3 MyPosition = transform.position;
		Vector3 MarkerPosition = GargoyleStrike.transform.position;
		Vector3 HeroPosition = Target.transform.position;
		
		// The range check uses the enemy's own position, but each step heads toward the
		// GargoyleStrike marker.
		if (Vector3.Distance(HeroPosition, MyPosition) > StopDistance){
			
			MyPosition = MarkerPosition - MyPosition; // Get the distance between self and target
			MyPosition = MyPosition.normalized * mySpeed;
			transform.position += MyPosition;
		}
		else {
			
			attacking = true;
		}


		// The enemy only turns toward Target while not attacking, so the facing set before the
		// strike is kept during it.
		if(attacking == false){

			Vector3 direction = Target.transform.position - transform.position;

			direction.y = 0;

			Quaternion rot = Quaternion.LookRotation(direction);

			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * TurnTime); 
		}
		
		
	}
	
	void OnCollisionEnter(Collision col){
		
		if(bDying)
			return;
		
		if(col.gameObject.name.Equals("Edward"))
		{
			if (Lethal == true){
			Edward.Instance.TakeDamage(GargoyleDamage);
			
			}
		}
		
	}
	
	// The actaul updates, tho will call RunUpdate in the base
	protected override void RunUpdate()
	{
		
		audio.volume = GuiManager.Instance.SoundVolume;


		// movetohero runs before the dying check, so it is reached even while bDying is set.
		if (attacking == false) {
			movetohero();
		}
		
		if(bDying)
		{
			
			print ("I should be dying now" + TimeBeforeDie);
			TimeBeforeDie += Time.deltaTime;
			
			rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			rigidbody.velocity -= new Vector3(0, 0.1f, 0);

			if(TimeBeforeDie >= 0.5)
			{
				
				DieNow();
			}
			
			return;
		}
		else {
			
			
			// Touchground and base.RunUpdate run only while alive. After them, an attack advances
			// Windup by deltaTime.
			Touchground();
			base.RunUpdate();
		}

		if (attacking == true) {

			AttackHero();
	
			Windup += Time.deltaTime;
		}
	}
	
	void Start ()
	{
		
		Health = 30;
		
		RunStart();
		
		StopDistance = 8;

		Instantiate(Resources.Load("AphidSpawn"), transform.position, transform.rotation);

		//Assign Variables from GuiManager
		WindupThreshold = GuiManager.Instance.AphidWindupThreshold;
		
		GargoyleDamage = GuiManager.Instance.AphidDamageAlter;
	}
	
	private void Touchground()
	{
		
		if(bDying)
			return;
		
		Ray checkforground = new Ray(transform.position + Vector3.up, -Vector3.up);
		
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(checkforground, out hit))
			if(hit.collider.gameObject.tag.Equals("Ground"))
			{
				
				// The threshold here is 5. For example, a ray distance of 7 lowers the enemy by 5,
				// leaving it about 1 unit above ground.
				if(hit.distance > 5)
					transform.localPosition -= new Vector3(0, hit.distance - 2, 0);
				
			}
	}
	
	public override void takedamage(int damage)
	{
		Health -= damage;
		
		// The hit spark appears only if more than 9 health remains after the hit. For example, 30
		// health hit for 25 leaves 5, so no spark shows and the enemy survives.
		if(Health > 9){
			
			Instantiate (Resources.Load ("GargoyleHitSpark"), transform.position, transform.rotation);
			
		}
		
		if(Health <= 0)
			Death();
	}
}
