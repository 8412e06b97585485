/*
 * Runs a three-phase boss selected by BossState. RunUpdate sets the phase, then base.RunUpdate
 * runs, then AttackHero runs while attacking is true. In phase 1 the boss stays still behind a
 * barrier while BarrierCrystals is at least 1 and cycles axe and fire-ring attacks on Windup. When
 * BarrierCrystals reaches 0, a 2-second stasis leads into phase 2, a walking spear attack that
 * lasts until ResistanceArmor is false. Phase 3 fires random bolts and teleports between four
 * corner objects. Windup and AttackChosen are shared across the phases, and AttackChosen means
 * something different in each one.
 */
using UnityEngine;

public class GargoyleLord : Enemy {

	public GameObject GargoyleStrike;
	public bool Lethal;
	public float Windup;
	public float TimeBeforeDie;
	public float TurnTime;
	public GameObject BattleAxe;
	public float SpinSpeed;
	public float SpinTime;
	public float BarrierCrystals;
	public int BossState;
	public bool Bolt1Fired;
	public bool Bolt2Fired;
	public bool Bolt3Fired;
	public bool Bolt4Fired;
	public bool StasisStart;
	public float StasisTime;
	public GameObject FireRing;
	public bool AttackChosen;
	public float AttackLength;
	public GameObject OrbSpawn;
	public int MyCorners;
	public int CurrentCorner;
	public bool TeleportStarted;
	public float TeleportTime;
	public GameObject NorthEast;
	public GameObject NorthWest;
	public GameObject SouthEast;
	public GameObject SouthWest;
	public int ChosenSpell;
	public bool SpellChosen;
	public GameObject myModel;
	public GameObject Rotator;
	public GameObject InvincibleBarrier;
	public GameObject SpearModel;
	public float AnimationGraceTime;
	public Animator myAnimations;
	public AudioClip WhirlWind;
	public AudioClip Spear;
	public AudioClip Shot;
	public AudioClip Teleport;
	public float WindupThreshold = 1;
	public int GargoyleDamage = 10;

	/// <summary>
	/// Carries out the current phase's attack. AttackHero calls it in phases 1 and 2, and RunUpdate
	/// calls it in phase 3.
	/// </summary>
	private void ATKStrike()
	{

		if (BossState == 1) {
			
			SpinTime += Time.deltaTime;
			
			// The spin is a fixed SpinSpeed degrees per call on the Rotator child, not on the boss
			// transform.
			Rotator.transform.Rotate(0, -SpinSpeed, 0);		
			
			Vector3 MyPosition = transform.position;
			Vector3 HeroPosition = Target.transform.position;
			MyPosition = HeroPosition - MyPosition;
			MyPosition = MyPosition.normalized * mySpeed;
			transform.position += MyPosition;

		}

		// AttackChosen limits each phase-2 attack window to one spear. AttackHero clears the flag
		// when the window ends.
		if (BossState == 2 && AttackChosen == false){

			audio.clip = Spear;
			audio.loop = false;
			audio.Play();
			Instantiate(Resources.Load("FlameSpear"), OrbSpawn.transform.position, OrbSpawn.transform.rotation); 
			AttackChosen = true;
					
		}
		if (BossState == 3 && TeleportStarted == false) {

			// A spell is picked once Windup passes 2 seconds. Resetting Windup here makes the
			// bolts roughly periodic.
			if(Windup >2 && SpellChosen == false){
				
				// The integer overload of Random.Range excludes the upper bound, so the result is
				// 1, 2 or 3, one per bolt prefab below.
				ChosenSpell = Random.Range(1,4);
				
				SpellChosen = true;
				
				Windup = 0;
			}

			if(SpellChosen == true){

				if(ChosenSpell == 1){

					audio.clip = Shot;
					audio.loop = false;
					audio.Play();

					Instantiate(Resources.Load("FireBoltProjectileGARGOYLELORD"), GargoyleStrike.transform.position, GargoyleStrike.transform.rotation);

					SpellChosen = false;			
				
				}

				if (ChosenSpell == 2){

					audio.clip = Shot;
					audio.loop = false;
					audio.Play();

					Instantiate(Resources.Load("FireBoltProjectileSeeker"), GargoyleStrike.transform.position, GargoyleStrike.transform.rotation);

					SpellChosen = false;

				}

				if (ChosenSpell == 3){

					audio.clip = Shot;
					audio.loop = false;
					audio.Play();

					Instantiate(Resources.Load("FrostBoltProjectileGarGoyleLord"), GargoyleStrike.transform.position, GargoyleStrike.transform.rotation);

					SpellChosen = false;

				}

				//Attack Finalize
				AttackChosen = false;


			}
				
		}
		
		
	}

	

	
	private void ATKWindup()
	{
			
			
			// Spawns the windup effect on every call until Windup reaches the threshold, not just
			// once.
			Instantiate(Resources.Load("AphidWindup"), transform.position, transform.rotation);


	}

	

	
	protected override void AttackHero()
	{

		// All attacks are suspended during the barrier-break stasis.
		if (StasisStart == false) {


						Vector3 MyPosition = transform.position;
						Vector3 HeroPosition = Target.transform.position;

						if(BossState == 1){

							if(Windup >= WindupThreshold){
	
							if(AttackChosen == false){

								// StopDistance is 18 from Start. A hero farther away than that
								// gets the fire ring, and a closer one gets the battle axe.
								if (Vector3.Distance(MyPosition, HeroPosition) > StopDistance){
				
									audio.loop = false;
									audio.clip = WhirlWind;
									audio.Play();


									FireRing.gameObject.SetActive (true);
									ATKStrike();
					
					}
								else {
					
									audio.loop = false;
									audio.clip = WhirlWind;
									audio.Play();
					
									BattleAxe.gameObject.SetActive (true);
									ATKStrike();
				
					
					
								}
								AttackChosen = true;
							}
							ATKStrike();
				}
				else {
					ATKWindup();
				}

						}

	

						// In phase 2 the spear fires once Windup reaches 1 second. This threshold
						// is fixed, unlike WindupThreshold.
						if (BossState == 2 && Windup >= 1) {
							ATKStrike();
						}

				

						if (BossState == 1 || BossState == 2) {
							// The attack window runs from WindupThreshold to WindupThreshold +
							// AttackLength. For example, with 1 and 3 the attack is active from 1
							// to 4 seconds of windup, and then both weapons hide and Windup
							// restarts. Only phase 2 clears attacking here, so the boss walks
							// again. In phase 1 RunUpdate sets attacking back to true.
							if (Windup >= WindupThreshold + AttackLength) {
				
								BattleAxe.gameObject.SetActive (false);
								FireRing.gameObject.SetActive (false);
								Windup = 0;
								AttackChosen = false;
					if (BossState == 2){
						attacking = false;
					}
								Lethal = false;
								mySpeed = 0.3f;
								SpinTime = 0;
							
							}
						}
				

		}
	}
	
	/// <summary>
	/// Completes the death by counting the kill, spawning the spark and handing off to base.Death.
	/// RunUpdate calls this 0.5 seconds after Death starts.
	/// </summary>
	public void DieNow()
	{
		
		UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript>();
		CurrentEvent.EnemiesKilled++;	
		
		Instantiate(Resources.Load("GargoyleGaurdSpark"), transform.position, transform.rotation);

		base.Death();
		
	}
	
	// Die WITH STYLE!
	public override void Death()
	{
		
		
		
		// bDying makes repeated Death calls do nothing after the first one.
		if(bDying)
			return;
		
		bDying = true;
		TimeBeforeDie = 0;
		
		// A frozen boss is counted and destroyed immediately, without the falling delay in
		// RunUpdate.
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

		
		if (BossState == 2) {		
			
			// In phase 2 mySpeed is reset to 0.3 on every call.
			mySpeed = 0.3f;
			if (attacking == false) {

				anim.SetBool("IsAttacking", false);
			
				SpearModel.SetActive(false);
			
				Vector3 MyPosition = transform.position;
				Vector3 MarkerPosition = GargoyleStrike.transform.position;
				Vector3 HeroPosition = Target.transform.position;

					// The distance is measured from the GargoyleStrike marker, not from the boss
					// body. The boss keeps walking until the marker is within StopDistance of
					// Target.
					if (Vector3.Distance(HeroPosition, MarkerPosition) > StopDistance){
									AnimationGraceTime = 0f;
									MyPosition = HeroPosition - MyPosition; // Get the distance between self and target
									MyPosition = MyPosition.normalized * mySpeed;
									transform.position += MyPosition;
			
					}
					else {

									attacking = true;
					}

							Vector3 direction = Target.transform.position - transform.position;
							// Zeroing y keeps the rotation in the horizontal plane. The Slerp
							// factor deltaTime*TurnTime turns the boss part of the way toward
							// Target on each call.
							direction.y = 0;
							Quaternion rot = Quaternion.LookRotation(direction);
							transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * TurnTime);


			}

			if(attacking == true){



			SpearModel.SetActive(true);

				anim.SetBool("IsAttacking", true);

			}
			

			
		}

		if (BossState == 3) {

			SpearModel.SetActive(false);

			Vector3 Direction = Target.transform.position - transform.position;
			Direction.y = 0;
			Quaternion Rot = Quaternion.LookRotation(Direction);
			transform.rotation = Quaternion.Slerp(transform.rotation, Rot, Time.deltaTime * TurnTime); 

			Vector3 MyPosition = transform.position;
			Vector3 MarkerPosition = GargoyleStrike.transform.position;
			Vector3 HeroPosition = Target.transform.position;

			// In phase 3, the hero coming within StopDistance of the marker starts the teleport
			// countdown.
			if (Vector3.Distance(HeroPosition, MarkerPosition) < StopDistance){

				TeleportStarted = true;

			}



			if (TeleportStarted == true){

				TeleportTime += Time.deltaTime;

				// The delay before the jump is half of GuiManager's BulbSpawnThreshold, measured
				// in TeleportTime seconds.
				if(TeleportTime >= GuiManager.Instance.BulbSpawnThreshold / 2){
				
				// MyCorners maps 1 to NorthEast, 2 to NorthWest, 3 to SouthWest and 4 to
				// SouthEast. CurrentCorner records where the boss landed.
				if (MyCorners == 1) { 
						
						CurrentCorner = 1;
						audio.clip = Teleport;
						audio.loop = false;
						audio.Play();

						transform.position = NorthEast.transform.position;
					
					}
					
					if (MyCorners == 2) { 
						
						CurrentCorner = 2;
						audio.clip = Teleport;
						audio.loop = false;
						audio.Play();

						transform.position = NorthWest.transform.position;
						
						
					}
					
					if (MyCorners == 3) { 
						
						CurrentCorner = 3;
						audio.clip = Teleport;
						audio.loop = false;
						audio.Play();

						transform.position = SouthWest.transform.position;
						
					}
					
					if (MyCorners == 4) { 
						
						CurrentCorner = 4;
						audio.clip = Teleport;
						audio.loop = false;
						audio.Play();

						transform.position = SouthEast.transform.position;
						
					}

					TeleportStarted = false;
					TeleportTime = 0;


					AttackChosen = false;
					SpellChosen = false;
			}
			}
			
			if (AttackChosen == false) {

				// Random.Range(1,5) gives 1 to 4. AttackChosen becomes true only when the roll
				// differs from CurrentCorner, so the roll repeats on each call until it lands on a
				// different corner.
				MyCorners = Random.Range(1,5);

			if(CurrentCorner != MyCorners){
			
				AttackChosen = true;

				}

			}
			

		}
		
		
	}
	
	void OnCollisionEnter(Collision col){
		
	}
	
	// The actaul updates, tho will call RunUpdate in the base
	protected override void RunUpdate()
	{
		
		Vector3 EnemyPos = transform.position;
		// The model object is moved to the boss's position on every call.
		myModel.transform.position = EnemyPos;
		

		audio.volume = GuiManager.Instance.SoundVolume;


		if (BossState == 1) {

			anim.SetInteger("BossState", 1);

			mySpeed = 0f;

			if (BarrierCrystals >= 1){

				BarrierUp = true;

			}

			// StasisStart becomes true right after this block, so the BarrierDestruction effect
			// spawns only on the first call with zero crystals. The hiding and flag clearing
			// repeat on every call.
			if (BarrierCrystals == 0){
				
				if(StasisStart == false){
				
				Instantiate(Resources.Load("BarrierDestruction"), transform.position, transform.rotation);
				
				
				}
				
				InvincibleBarrier.gameObject.SetActive(false);
				FireRing.gameObject.SetActive(false);
				BattleAxe.gameObject.SetActive(false);
				BarrierUp = false;
				
				StasisStart = true;
				attacking = false;
				
			}

			if (StasisStart == true) {

				
				
				StasisTime += Time.deltaTime;

			}

			// After 2 seconds of stasis the boss enters phase 2 with StopDistance 8. StasisTime is
			// never reset afterwards.
			if (StasisTime >= 2){
				
				StopDistance = 8;
				AttackChosen = false;
				StasisStart = false;
				BossState = 2;
			}

		}
		// Outside stasis, phase 1 keeps attacking true, so its windup and attack cycle repeats
		// continuously.
		if (BossState == 1 && StasisStart == false) {
			
			mySpeed = 0f;
			attacking = true;

		}

		if (BossState == 2) {

			anim.SetInteger("BossState", 2);
			movetohero();
			// The drop from phase 2 to phase 3 depends only on ResistanceArmor becoming false.
			if(ResistanceArmor == false){
				
				BossState = 3;
				attacking = false;
				AttackChosen = false;
				

			}

		}

		if (BossState == 3){

			anim.SetInteger("BossState", 3);

			// While a teleport is pending, phase 3 stops attacking, so Windup pauses.
			if ( TeleportStarted == false){

			anim.SetBool("IsAttacking", true);
			attacking = true;
			ATKStrike();

			}
			else {

				anim.SetBool("IsAttacking", false);
				attacking = false;
			}

			movetohero();

		
			
		}




		
		// Dying skips base.RunUpdate and the attacks. Rotation is locked and 0.1 is taken off the
		// vertical velocity on each call until DieNow runs at 0.5 seconds.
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
		
		
		base.RunUpdate();

		if (attacking == true) {

			AttackHero();
			// Windup grows only while attacking. Every threshold test in ATKStrike and AttackHero
			// depends on it.
			Windup += Time.deltaTime;
		}
	}
	
	void Start ()
	{

		anim = GetComponentInChildren<Animator>();
		
		myModel = transform.FindChild ("GargoyleFBX2").gameObject;
		
		Target = GameObject.Find ("Edward");

		NorthEast = GameObject.Find ("NorthEastCorner");
		NorthWest = GameObject.Find ("NorthWestCorner");
		SouthEast = GameObject.Find ("SouthEastCorner");
		SouthWest = GameObject.Find ("SouthWestCorner");
				
		// Health is set before RunStart and StopDistance after it.
		Health = 150;
		
		RunStart();
		
		StopDistance = 18;

		Instantiate(Resources.Load("AphidSpawn"), transform.position, transform.rotation);
		
		WindupThreshold = GuiManager.Instance.AphidWindupThreshold;
		
		// Windup timing and damage come from GuiManager, which replaces the field defaults.
		GargoyleDamage = GuiManager.Instance.AphidDamageAlter;
	}
	
	/// <summary>
	/// Snaps the boss down when it is far above ground. A ray is cast downward from 1 unit above
	/// the transform. If it first hits a Ground-tagged collider more than 9 units away, the object
	/// drops by distance minus 2, which leaves it about 1 unit above the hit point. For example, a
	/// distance of 12 lowers it by 10.
	/// </summary>
	private void Touchground()
	{
		
		if(bDying)
			return;
		
		Ray checkforground = new Ray(transform.position + Vector3.up, -Vector3.up);
		
		RaycastHit hit = new RaycastHit();
		
		if(Physics.Raycast(checkforground, out hit))
			if(hit.collider.gameObject.tag.Equals("Ground"))
			{
				
				if(hit.distance > 9)
					transform.localPosition -= new Vector3(0, hit.distance - 2, 0);
				
			}
	}
	
	
}
