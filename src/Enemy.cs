/*
 * Base behaviour for enemies: subclasses override RunStart, RunUpdate, Death and takedamage, and
 * FixedUpdate calls RunUpdate only while unpaused and not frozen. Frost bolts write Frozen and
 * freezetime from outside. FixedUpdate then makes the rigidbody kinematic and stops the animator
 * until the freeze ends. A respawn flag destroys the enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    public bool attacking = false;
	
	
	public float Health = 10;
	public GameObject Target;
	public float mySpeed = 0.3f;
	public float StopDistance= 8.0f;
	public float Deathtime = 0f;
	public float freezetime = 0;
	public bool Frozen = false;
	
	public float SetHeight;
	public bool bDying= false;
	public bool BarrierUp = false;
	public bool ResistanceArmor = false;
	public float SheildPoints;
	public float MaxSheildPoints;
	public int SheildChargeModifier;
	
	public GameObject IceLight1;
	public GameObject IceLight2;
	public GameObject IceParticle;
	
	public bool DoesFreeze = false;
	
	public float SwordHitCooldown = 0;
	public bool IsImmovable;
	
	public bool FrostInvunerable;
	
	public Animator anim;
	public bool HasAnimations = false;
	
	
	protected virtual void AttackHero() {
		
	}
	
	
	public virtual void Death() 
	{
		Destroy(gameObject);
	}
		
	protected virtual void movetohero()
	{
		Vector3 Position = transform.position;
	
		Vector3 targetPos = Target.transform.position;
	
	     // Steps mySpeed units per call straight at the target while it is beyond StopDistance.
	     // Once within it, the enemy only sets attacking and stops moving.
	     if (Vector3.Distance (Position, targetPos) > StopDistance)
     {
			Vector3 vDelta = targetPos - Position;
     		vDelta = vDelta.normalized*mySpeed;
			transform.position += vDelta;
	}
	else 
	{
		attacking = true;
	}
		
	}
	protected virtual void RunStart()
	{
		Target = GameObject.Find("Edward");
	}
	
	protected virtual void RunUpdate()
	{
		
	}
	// Use this for initialization
	void Start () {
			
		RunStart();
	}
	
	public virtual void takedamage(int damage)
	{
		// BarrierUp blocks all damage. Armor takes hits into SheildPoints instead of Health and
		// breaks at 0. For example, 5 shield points and 8 damage clamp to 0 and drop the armor,
		// and the extra 3 is not passed on to Health.
		if(BarrierUp == false) {
		if(ResistanceArmor == false) {
		Health-=damage;
		if (Health <= 0)
		{
		Death();
		}
		}	
		
		if(ResistanceArmor == true) {
			SheildPoints -= damage;
			if(SheildPoints <= 0) {
				SheildPoints = 0;
				ResistanceArmor = false;
			}
		}
		
		}
	}
	
	private void FixedUpdate() {
		if(IsImmovable == false){
			
		
		if(Frozen == false) {
			if(HasAnimations == true) {
			anim.enabled = true;
			}
		
		this.GetComponent<Rigidbody>().isKinematic =false;
		
		}
		
		if(Frozen == true) {
			if(HasAnimations == true) {
			anim.enabled = false;
			}
		this.GetComponent<Rigidbody>().isKinematic =true;
		}
		}
		
		SwordHitCooldown-=Time.deltaTime;
		if(bDying == false) {
		// Pins the height to SetHeight each step unless the enemy is dying.
		Vector3 pos1 = transform.position;
		pos1.y = SetHeight;
		transform.position = pos1;
		}
		
		if(GuiManager.Instance.respawn == true) {
			Destroy(gameObject);
		}
		
		if(GuiManager.Instance.Paused == false){
		if(Frozen == false) {
			
		
			if(DoesFreeze == true) {
			IceLight1.gameObject.SetActive(false);
			IceLight2.gameObject.SetActive(false);
			IceParticle.gameObject.SetActive(false);
			}
			RunUpdate();
		}
		
		if(Frozen == true && DoesFreeze == true) {
			IceLight1.gameObject.SetActive(true);
			IceLight2.gameObject.SetActive(true);
			IceParticle.gameObject.SetActive(true);
			
			freezetime-=Time.deltaTime;
			
			if(freezetime <= 0) {
				Frozen = false;
			}
		}
		
		}
		
		if(ResistanceArmor == true && GuiManager.Instance.Paused == false) {
			// Armor regenerates SheildChargeModifier points per second up to MaxSheildPoints, so
			// modifier 2 over a 0.02 s fixed step adds 0.04.
			SheildPoints += Time.deltaTime * SheildChargeModifier;
			if(SheildPoints >= MaxSheildPoints) {
				SheildPoints = MaxSheildPoints;
			}
			
		}
		
	}
}
