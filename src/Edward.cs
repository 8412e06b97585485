/*
 * Runs the player character as a singleton that projectiles and hazards reach through Instance to
 * call TakeDamage and to set InvincibilityFrame or Slowed. Each unpaused frame, Update ticks the
 * slow and invincibility timers. It then either handles attack input once Attackcooldown has run
 * out, or calls UpdateMovement, which turns key input into rotation and per-frame movement. Death,
 * respawn and pause are signalled through GuiManager flags.
 */
using UnityEngine;

public class Edward : MonoBehaviour {

    protected Animator anim;
	public float AnimationThreshold = 0.5f;
	
	public GameObject FrostBolt;
	public float Attackcooldown = 0f;
	public AudioClip EdwardAttack;
	public AudioClip EdwardWalk;
	public AudioClip EdwardDeath;
	public AudioClip EdwardDeath2;
	public AudioClip EdwardDeath3;
    private static Edward instance;
	public float Health = 100f;
	public float HealthMax = 100f;
	public bool IsDead = false;
	public float Speed = 0.6f;
	
	protected GameObject myModel;
	public GameObject PrfSword_Hitbox;
	public GameObject Sword_HitPath1;
	public GameObject SwordHitBox;
	public GameObject Sword_HitPath2;
	public GameObject PrfFrostBoltProjectile;
	public GameObject FrostBoltPro;
	public float windup = 0;
	 public int LeafDamage=10;
	public int ManaCrystal;
	public bool MagicUnlocked = false;
	public bool InvincibilityFrame = false;
	public float InvincibilityTime = 0;
	public bool Slowed = false;
	public float SlowTime = 0;
	public float SlowTimeThreshold = 0;
	public GameObject HeroLight;
	public float SetHeight;
	public int ChosenOuch = 0;
	public bool OuchChosen = false;
	
	private void Awake() {
        instance = this;
    }
	public static float Get2DAngleFromVectors(Vector3 vOrigin, Vector3 vDest) {
        // Atan2 yields (-180, 180], and negatives wrap so the result lies in [0, 360). For
        // example, origin to (0,-1) gives -90, which is returned as 270.
        float fAngle = Mathf.Atan2( vDest.y - vOrigin.y, vDest.x - vOrigin.x ) * 180 / Mathf.PI;
        if( fAngle < 0 ) fAngle += 360;

        return fAngle;
    }
	public static Vector2 Project2DVectorAngle( Vector2 vOrigin, float fAngle, float fDistance ) {
        Vector2 v = vOrigin;
        v.x = v.x + Mathf.Cos(fAngle*Mathf.PI/180) * fDistance;
        v.y = v.y + Mathf.Sin(fAngle*Mathf.PI/180) * fDistance;

        return v;
    }
	public static Vector2 RoundControls(Vector2 vDest) {
        // Rebuilds the input as a unit vector pointing the same way, so (3,4) becomes about
        // (0.6,0.8). A zero input gives angle 0 and so returns (1,0).
        float fDegree = Edward.Get2DAngleFromVectors(Vector2.zero, vDest);
        return Edward.Project2DVectorAngle(Vector2.zero, fDegree, 1);
    }
	public static Vector3 RoundControls(Vector3 vDest) {
        Vector2 v2DDest = new Vector2(vDest.x, vDest.z);
        v2DDest = RoundControls(v2DDest);
        return new Vector3(v2DDest.x, 0, v2DDest.y);
    }
	
	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator>();
		myModel = transform.FindChild("Model").gameObject;
		
		LeafDamage = GuiManager.Instance.LeafDamageAlter;
	}
	
	public void TakeDamage(int damage) {
		if(OuchChosen == false) {
			ChosenOuch = Random.Range(1,4);
		}
		
		if(ChosenOuch == 1) {
			audio.clip = EdwardDeath;
			audio.loop = false;
			audio.Play();
			Health -= damage;
		}
		
			if(ChosenOuch == 2) {
			audio.clip = EdwardDeath2;
			audio.loop = false;
			audio.Play();
			Health -= damage;
		}
		
			if(ChosenOuch == 3) {
			audio.clip = EdwardDeath3;
			audio.loop = false;
			audio.Play();
			Health -= damage;
		}
		
		if(ChosenOuch == 4) {
			audio.Play();
			Health -= damage;
		}
		
		
		// Only positive damage counts as a hit. A negative amount heals through the subtraction
		// above and is capped by the HealthMax clamp below.
		if(damage > 0) GuiManager.Instance.HitCount++;
		
		// IsDead gates the game-over switch, so further hits on a dead character raise
		// ContinueCount only once per death.
		if(Health <= 0 && IsDead == false)
		{
			GuiManager.Instance.MusicPlay = false;
			IsDead = true;
			Health = 0;
			GuiManager.Instance.iMenuState = GuiManager.GAME_OVER;
			
			GuiManager.Instance.ContinueCount++;
		}
		if(Health > HealthMax) {Health = HealthMax;}
	}
	/// <summary>
	/// Casts straight down from one unit above the pivot. If the Ground hit is farther than 1.5
	/// units, the character is lowered by distance minus 2, so a hit at 3.5 drops it 1.5.
	/// </summary>
	private void Touchground(){
    	Vector3 vDown = -Vector3.up;
        Ray r = new Ray(this.transform.position + Vector3.up, vDown);
		float fDist = 1.5f;
		
		RaycastHit infoHit = new RaycastHit();
        if (Physics.Raycast(r, out infoHit)&&infoHit.collider.gameObject.tag.Equals("Ground"))
        {	
			if(infoHit.distance>fDist){
							transform.localPosition-= new Vector3(0, infoHit.distance - 2f, 0);
        			}
			}
		}
	// Update is called once per frame
	void Update () {
		audio.volume = GuiManager.Instance.SoundVolume;
		if(GuiManager.Instance.respawn == true) {
			Slowed = false;
			Health = 100;
			transform.position = GuiManager.Instance.CurrentCheckpoint.transform.position;
			IsDead = false;
			ManaCrystal = GuiManager.Instance.RespawnCrystals;
			
		}
		
		if(GuiManager.Instance.CheckPointReached== true) {
			Health = 100;
		}
		
		if(GuiManager.Instance.Paused == false){
		// Speed and light colour are set every frame from Slowed. While slowed, speed halves to
		// 0.3 until SlowTime reaches SlowTimeThreshold.
		if(Slowed == false) {
			Speed = 0.6f;
			HeroLight.light.color = Color.white;
		
		}
		
		if(Slowed == true) {
			HeroLight.light.color = Color.blue;
			Speed = 0.3f;
			SlowTime += Time.deltaTime;
			if(SlowTime >= SlowTimeThreshold) {
				Slowed = false;
				SlowTime = 0;
			}
		}
		
		// Callers set InvincibilityFrame after a hit. This counts one second of it, then clears
		// the flag and OuchChosen together.
		if(InvincibilityFrame == true) {
			InvincibilityTime+=Time.deltaTime;
		}
		if(InvincibilityTime >= 1f) {
			OuchChosen = false;
			InvincibilityFrame = false;
			InvincibilityTime = 0;
		}
		GuiManager.Instance.GameTime += Time.deltaTime;
		Attackcooldown-=Time.deltaTime;
		Vector3 vMyPosition = transform.position;
		myModel.transform.position = vMyPosition;
		windup+=Time.deltaTime;
		// Movement and attacks exclude each other. A frame with cooldown left only plays the
		// attack animation, and movement runs only when the cooldown is over and no attack button
		// was pressed.
		if (Attackcooldown <=0)
		{
			anim.SetBool("Attacking", false);
			if(Input.GetButtonDown("Fire1") ||Input.GetButtonDown("SpellFire"))
			{
				
				if (Input.GetButtonDown("Fire1")) {
					print("Attack");
					audio.clip = EdwardAttack;
					audio.loop = false;
					audio.Play();
					Attackcooldown = 0.6f;
				}
			
			
			
				if(Input.GetButtonDown("SpellFire")) {
					// Casting needs a mana crystal and MagicUnlocked. It spawns the bolt at
					// Sword_HitPath2, starts the same 0.6 s cooldown as a sword swing and spends
					// one crystal.
					if(ManaCrystal >= 1) {
						if(MagicUnlocked == true) {
					FrostBolt.gameObject.SetActive(true);
					SpellHideShow.Instance.LifeTime = 0.7f;
					print("Attack");
					windup = 0;
					if(windup <= 0.2) {
						Instantiate(PrfFrostBoltProjectile, Sword_HitPath2.transform.position, Sword_HitPath2.transform.rotation);
						Attackcooldown = 0.6f;
						windup = 0;
				}
					ManaCrystal-=1;
						}
					
						}
			}
		}
		else {
			
			myModel.transform.rotation = transform.rotation;
			UpdateMovement();
		}
		}
		else {

			anim.SetBool("Attacking",true);
		}
		}	
	}
	
	
	protected void UpdateMovement()
    {
		Vector3 vInput = new Vector3(0, 0, 0);
		
		vInput.x = Input.GetAxis("Horizontal");
        vInput.z = Input.GetAxis("Vertical");
		// Caps full diagonals. With both axes at 1, x + z = 2 exceeds 1.4, so the input becomes
		// (0.7, 0.7), about unit length instead of 1.41. The three checks below do the same for
		// the other diagonals, so (-1, 1) gives x - z = -2 and becomes (-0.7, 0.7).
		if (vInput.x + vInput.z > 1.4f) {
		vInput.x = .7f; vInput.z = .7f;}
		
		if (vInput.x + vInput.z < -1.4f) {
		vInput.x = -.7f; vInput.z = -.7f;}
		if (vInput.x - vInput.z < -1.4f) {
		vInput.x = -.7f; vInput.z = .7f;}
		if (vInput.z - vInput.x < -1.4f) {
		vInput.x = .7f; vInput.z = -.7f;}
		
		if (vInput.x > AnimationThreshold || vInput.z > AnimationThreshold || vInput.x > -AnimationThreshold || vInput.z >-AnimationThreshold) 
        {anim.SetBool("Movement", true);
        }
		
		// Check if we have any input
        if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.UpArrow)
			&&!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.LeftArrow)
			&&!Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.DownArrow)
			&&!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.RightArrow))
        {
            anim.SetBool("Movement", false);
			if(Input.GetKeyDown(KeyCode.P)||Input.GetKeyDown(KeyCode.Return)){
				
				GuiManager.Instance.iMenuState = GuiManager.MENU_PAUSE;
			}
			Input.ResetInputAxes();
        }
		else
		{
		// The angle of (-x, z) plus 270 gives the yaw. Up (0, 1) gives 90 + 270 = 360, facing +z.
		// Right (1, 0) gives (-1, 0) at 180, so 450, facing +x.
		float fRotToMove = Get2DAngleFromVectors(Vector3.zero,new Vector3(vInput.x*-1, vInput.z, 0));
		transform.rotation = Quaternion.Euler(new Vector3(0, fRotToMove + 270, 0));
		// Moves Speed units per frame at full input, so 0.6 times (0.7, 0, 0.7) moves (0.42, 0,
		// 0.42).
		vInput *= Speed;
		transform.position += vInput;
		}
	}
	
	public static Edward Instance
    {
        get { return instance; }
    }
}
