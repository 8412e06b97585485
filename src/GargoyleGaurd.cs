/*
 * Runs a patrolling enemy that alternates between standing still and taking one-second steps
 * toward Target, and turns in place after a set number of steps. RunUpdate drives the cycle
 * through the IsStationary, IsMoving and IsAttacking flags. AudioPlayed makes the movement clip
 * start once per step or turn, and TurnNinty clears it when the turn ends. Setting isDying starts
 * DeadTime, which leads to Death, and Death counts the kill on the current spawn event unless
 * isStatic is set.
 */
using UnityEngine;

public class GargoyleGaurd : Enemy
{
	public bool
		IsAttacking,
		IsMoving,
		IsStationary,
		TurnDirectionLeft;
	public float
		StayTime,
		StayTimeThreshold,
		MoveTime;
	public int
		MoveCount;
	public float
		AttackRange = 8.0f,
		RotateTime;
	public bool
		ClockWise;
	public int
		MoveCountRequired;
	public float WindUp;
	public GameObject
		Edward;
	public float
		WindUpThreshold;
	public bool
		isStatic;
	public bool
		isDying;
	public bool
		AudioPlayed;
	public float
		DeadTime;
	public bool
		FlipTurn;
	public bool Doesturn;
	public AudioClip
		GargoyleGaurdMovement,
		GargoyleGaurdTurn;

	public bool
	    Muted;
	 
	// Use this for initialization
	void Start ()
	{
			// The hero object is looked up by name once here. The range check in AttackHero then
			// compares it with Target.
			Edward = GameObject.Find("Edward");
			
			WindUpThreshold = GuiManager.Instance.AphidWindupThreshold;
			
			Instantiate(Resources.Load("AphidSpawn"), transform.position, transform.rotation);
	}
	
	void update ()
	{
	
	}

	protected override void RunUpdate ()
	{
		// This runs on every call, so once the checkpoint is reached it keeps overriding any
		// Inspector value for the pause between steps.
		if (GuiManager.Instance.CheckPointReached) {
			StayTimeThreshold = 0.5f;
				}

				if (!Muted) {
			audio.volume = GuiManager.Instance.SoundVolume;
				}

				if (Muted) {
			audio.volume = 0;
				
				}


		// DeadTime only grows after isDying is set, and the movement logic below is skipped from
		// then on. Once DeadTime reaches 1 second, Death runs and a spark prefab spawns at the
		// enemy's pose.
		if (isDying) {
			DeadTime += Time.deltaTime;
				}
		if (DeadTime >= 1) {
			Death ();
			Instantiate (Resources.Load ("GargoyleGaurdSpark"), transform.position, transform.rotation);

				}

		if (!isDying) {

						if (IsStationary) {
								StayTime += Time.deltaTime;
								// After StayTimeThreshold seconds of standing, the timer resets
								// and the next call starts a step.
								if (StayTime >= StayTimeThreshold) {
										StayTime = 0;
										IsStationary = false;
										IsMoving = true;
				
								}
						}


						if (IsMoving) {

								if (!AudioPlayed) {
										AudioPlayed = true;
										audio.clip = GargoyleGaurdMovement;
										audio.loop = false;
										audio.Play ();
				
								}
				
				
								movetohero ();
								MoveTime += Time.deltaTime;
								// A step lasts 1 second of summed deltaTime. Clearing AudioPlayed
								// lets the next step or turn play the clip again.
								if (MoveTime >= 1) {
										AudioPlayed = false;
										MoveCount += 1;
										MoveTime = 0;
										IsMoving = false;
										IsStationary = true;
				
								}
						}


						// This stays true until TurnNinty resets MoveCount, so the turn is driven
						// on every call until it completes, and IsMoving is forced off for the
						// whole turn.
						if (MoveCount == MoveCountRequired) {
				
								if (!AudioPlayed) {
										AudioPlayed = true;
										audio.clip = GargoyleGaurdMovement;
										audio.loop = false;
										audio.Play ();
				
								}
				
								TurnNinty ();
								IsMoving = false;
				
						}
						if (IsAttacking) {
								// WindUp counts up to WindUpThreshold. Then the attack ends in the
								// stationary state and the counter resets for the next attack.
								WindUp += Time.deltaTime;

								if (WindUp >= WindUpThreshold) {
										IsStationary = true;
										IsAttacking = false;
										WindUp = 0f;
								}

						}

						AttackHero ();
				}
	}



	// Move Towards the hero
	protected override void movetohero ()
	{
		Vector3 MyPosition = transform.position;
		Vector3 HeroPosition = Target.transform.position;
		// The step is a fixed mySpeed per call, not scaled by deltaTime. For example, an offset of
		// (3,0,4) normalizes to (0.6,0,0.8), and with mySpeed 0.3 the enemy moves by
		// (0.18,0,0.24).
		MyPosition = HeroPosition - MyPosition; // Get the distance between self and target
		MyPosition = MyPosition.normalized * mySpeed;
		transform.position += MyPosition;
	}
	
	
	
	
	// Make them turn
	public void TurnNinty(){
		
		// Doesturn false makes this method do nothing, so the turn timers never advance.
		if(Doesturn){
			
			RotateTime += Time.deltaTime;
			
			if(ClockWise == false){
				
				// 3*14.8515 gives about 44.55 degrees per second. The sign picks the direction,
				// with ClockWise false giving a negative yaw.
				transform.Rotate (0, -3*14.8515f * Time.deltaTime, 0);
				
				
			}
			
			
			else {
				
				transform.Rotate (0, 3*14.8515f*Time.deltaTime, 0);
				
				
				
			}
			
			// FlipTurn selects the turn length: 2 seconds turns about 89 degrees and 4 seconds
			// about 178 degrees. Ending either one resets the step count and returns the enemy to
			// standing.
			if(FlipTurn == false){
				
			if(RotateTime >= 2){
				
				AudioPlayed = false;
				
				IsStationary = true;		
				RotateTime = 0;
				MoveCount = 0;
				
				
				
			}
			}
			
			if(FlipTurn == true){
				
				if(RotateTime >= 4){
					
					AudioPlayed = false;
					
					IsStationary = true;		
					RotateTime = 0;
					MoveCount = 0;
					
					
				}
				
				
			}
			
		}
		
	}
	
	protected override void AttackHero ()
	{
		Vector3 HeroPos = Target.transform.position;
		Vector3 EdwardPos = Edward.transform.position;
		if(Vector3.Distance (HeroPos, EdwardPos) < AttackRange && IsStationary){
			}

	}
	
	

	
	public override void Death(){
		
		// Static guards are not counted in the spawn event's EnemiesKilled.
		if (isStatic == false) {
			UniversalSpawnScript CurrentEvent = GuiManager.Instance.CurrentEvent.GetComponent<UniversalSpawnScript> ();
			CurrentEvent.EnemiesKilled++;
				}
		base.Death();
		
	}
	
}
