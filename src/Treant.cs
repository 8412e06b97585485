/*
 * The treant boss. It walks to a rally point, winds up, then randomly picks a leaf storm or an
 * acorn storm, and returns to the rally cycle when the attack finishes. RunUpdate drives each
 * frame in a fixed order: clamp health, base update, ground snap, movement, windup and attack. The
 * attack methods share ProjectileCalm, ProjectileCount, attacking, AttackChoice and onRally, and
 * every finishing attack clears these to restart the cycle. OnGUI draws a floating health bar
 * above its head. Death tells StonePlatformEvent to open the last wall.
 */
using System;
using UnityEngine;

public class Treant : Enemy
{
    public int AcornCalmTime = 2;
    public bool AttackChoice;
    public int AttackShuffleAssign;
    public float BranchCalmTime = 2f;
    public int BranchCountMax = 3;
    public GameObject BranchLauncher;
    public float HealthBarLength;
    public float HealthBarLength2;
    public float LeafCalmTime = 1f;
    /// <summary>
    /// Read when the component is created, so GuiManager.Instance must already exist at that point,
    /// and again in Start, after the difficulty is chosen.
    /// </summary>
    public int LeafCountMax = GuiManager.Instance.LeafCountMaxAlter;
    public GUISkin myGuiSkin;
    public int MaxHealth = 250;
    public bool onRally;
    public float ProjectileCalm;
    public int ProjectileCount;
    protected GameObject Rally;
    public GameObject TLS;
    private static Texture2D BlackTexture, RedTexture;
    public AudioClip TreantBranch;
    public float Windup;
    public float WindupThreshold = 3f;
    public GameObject AcornSpawn1;
    public GameObject AcornSpawn2;
    public GameObject AcornSpawn3;
    public bool AcornActive = false;

    private void AcornStorm()
    {
        // Each call runs for one frame of the attack; ProjectileCalm counts seconds in the attack.
        attacking = true;
        ProjectileCalm += Time.deltaTime;

        // The spawners are looked up every frame of the attack, so all three must exist with an
        // AcornScript.
        AcornSpawn1 = GameObject.Find("AcornSpawn1");
        AcornSpawn2 = GameObject.Find("AcornSpawn2");
        AcornSpawn3 = GameObject.Find("AcornSpawn3");

        // AcornActive makes the spawners switch on once per attack rather than every frame.
        if (!AcornActive)
        {
            AcornSpawn1.GetComponent<AcornScript>().Active = true;
            AcornSpawn2.GetComponent<AcornScript>().Active = true;
            AcornSpawn3.GetComponent<AcornScript>().Active = true;
            AcornActive = true;
        }
        // After AcornCalmTime seconds, 2 by default, the attack ends and the shared state resets
        // so a new windup and roll can start.
        if (ProjectileCalm >= AcornCalmTime)
        {
            attacking = false;
            ProjectileCount = 0;
            ProjectileCalm = 0;
            AcornActive = false;
            AttackChoice = false;
            onRally = false;
        }
    }

    public void AdjustCurrentHealth(int adj)
    {
        // Clamps health into 0 to MaxHealth; RunUpdate calls it with zero each frame so outside
        // changes stay in range.
        Health += adj;
        if (Health < 0)
        {
            Health = 0;
        }
        if (Health > MaxHealth)
        {
            Health = MaxHealth;
        }
    }

    protected override void AttackHero()
    {
        // The windup only builds while not attacking; once it reaches WindupThreshold it resets
        // and starts an attack, which RunUpdate then sends to AttackShuffle.
        base.AttackHero();
        if (!attacking)
        {
            Windup += Time.deltaTime;
        }

        if (Windup >= WindupThreshold)
        {
            Windup = 0;
            attacking = true;
        }
    }

    private void AttackShuffle()
    {
        if (!AttackChoice) //check if attack has already been chosen
        {
            // The roll happens once per attack; the integer Range excludes 10, so it returns 1 to
            // 9. Rolls 6 to 9 (four values) pick leaves, and 1 to 5 (five values) pick acorns.
            AttackShuffleAssign = UnityEngine.Random.Range(1, 10); //if not, roll
            AttackChoice = true; //choice has been made
        }

        if (AttackShuffleAssign >= 6) //if roll
        {
            LeafStorm(); //leafstorm
        }
        if (AttackShuffleAssign <= 5) //if roll
        {
            AcornStorm(); //acornstorm
        }
    }

    private void BranchThrow()
    {
        attacking = true;
        ProjectileCalm += Time.deltaTime;

        // While the calm timer runs, the treant tracks the target; at the exact threshold both
        // branches run.
        if (ProjectileCalm <= BranchCalmTime)
        {
            transform.LookAt(Target.transform);
        }
        if (ProjectileCalm >= BranchCalmTime)
        {
            // Each throw spawns a branch from BranchLauncher with the treant's own rotation, then
            // restarts the calm timer. After BranchCountMax throws the attack ends.
            ProjectileCount++;
            GameObject Branch = Resources.Load("Branch") as GameObject;
            Instantiate(Branch, BranchLauncher.transform.position, transform.rotation);
            ProjectileCalm = 0;

            audio.clip = TreantBranch;
            audio.loop = false;
            audio.Play();
            audio.volume = GuiManager.Instance.SoundVolume;
        }
        if (ProjectileCount >= BranchCountMax)
        {
            attacking = false;
            ProjectileCount = 0;
            AttackChoice = false;
            onRally = false;
        }
    }

    public static Texture2D CreateTexture(Color myColor)
    {
        // A 1x1 texture of one colour; GUI.DrawTexture stretches it to fill any rect, which is how
        // the bar is drawn.
        Texture2D newTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        newTexture.wrapMode = TextureWrapMode.Repeat;
        newTexture.SetPixel(0, 0, myColor);
        newTexture.Apply();
        return newTexture;
    }

    public override void Death()
    {
        base.Death();

        // Sets the flag that StonePlatformEvent polls to open the third vine wall, so
        // StonePlatformEvent.Instance must exist.
        StonePlatformEvent.Instance.Bosskilled = true;


        Instantiate(Resources.Load("BossDeath"), transform.position, transform.rotation);
    }

    private void LeafStorm()
    {
        attacking = true;
        ProjectileCalm += Time.deltaTime;

        // One leaf is spawned from TLS every LeafCalmTime seconds; with 1 second and LeafCountMax
        // 3, the storm lasts about three seconds.
        if (ProjectileCalm >= LeafCalmTime)
        {
            ProjectileCount++;
            GameObject Leaf = Resources.Load("Leaf") as GameObject;
            Instantiate(Leaf, TLS.transform.position, TLS.transform.rotation);
            ProjectileCalm = 0;

            // The leaf attack reuses the branch sound clip.
            audio.clip = TreantBranch;
            audio.loop = false;
            audio.Play();
            audio.volume = GuiManager.Instance.SoundVolume;
        }
        if (ProjectileCount >= LeafCountMax)
        {
            attacking = false;
            ProjectileCount = 0;
            AttackChoice = false;
            onRally = false;
        }
    }

    protected override void movetohero()
    {
        // Moves toward the rally point only until within StopDistance (8, set in Start), then
        // marks onRally; clearing onRally after an attack sends it back to re-check the distance.
        if (!onRally) //if treant has not yet reached rallypoint, move towards it first
        {
            Vector3 position = transform.position;
            Vector3 destination = Rally.transform.position;
            if (Vector3.Distance(position, destination) > StopDistance)
            {
                transform.LookAt(Rally.transform);
                position = destination - position;
                position = position.normalized*mySpeed;
                transform.position += position;
            }
            else
            {
                onRally = true;
            }
        }
    }

    private void OnGUI()
    {
       

        // The bar is 8 percent of the screen width and one tenth of that fraction in height; on a
        // 1000x600 screen it is 80 by 4.8 pixels.
        float healthBarWidth = 0.08f;
        Vector3 headOffset = new Vector3(0, 1.2f, 0); //its y position should be at the head 
        Vector3 myPos = Camera.main.WorldToScreenPoint(transform.position + headOffset);
        // WorldToScreenPoint measures y from the bottom, while GUI measures from the top, so y is
        // flipped.
        myPos.y = Screen.height - myPos.y;

        // Centres the background rect on the projected head point.
        Rect BGSize = new Rect(myPos.x - Screen.width*healthBarWidth/2, myPos.y - Screen.height*healthBarWidth*0.1f/2,
                               Screen.width*healthBarWidth, Screen.height*healthBarWidth*0.1f); //black background
        Rect HPSize = BGSize;

        // The red fill is the background width scaled by the health fraction, drawn over the black
        // rect.
        HPSize.width = BGSize.width*(Health/MaxHealth);

        // The two textures are made on the first call and kept.
        if (BlackTexture == null)
        {
            BlackTexture = CreateTexture(Color.black);
            RedTexture = CreateTexture(Color.red);
        }
        GUI.DrawTexture(BGSize, BlackTexture);
        GUI.DrawTexture(HPSize, RedTexture);
    }

    protected override void RunUpdate()
    {
        
        // Health is clamped before the base update and the attack logic read it.
        AdjustCurrentHealth(0);
        
        base.RunUpdate();
        Touchground();
        movetohero();
        // Windup and target tracking happen only at the rally point; between attacks it turns to
        // face the target.
        if (onRally)
        {
            AttackHero();
            if (!attacking)
            {
                transform.LookAt(Target.transform);
            }
        }
        if (attacking)
        {
            AttackShuffle();
        }
        // Windup particles spawn every frame during the last half second before the threshold;
        // with a threshold of 3 that is from 2.5 seconds until the attack starts.
        if (Windup >= (WindupThreshold-0.5))
        {
            Instantiate(Resources.Load("TreantWindup"), transform.position, transform.rotation);
        }

        //Make sure Treant only turns around the Y axis
        var euler = transform.rotation.eulerAngles;
        // Zeroing pitch and roll after every LookAt keeps the treant upright when the target is
        // above or below it.
        euler.x = 0;
        euler.z = 0;
        transform.rotation = Quaternion.Euler(euler);

    }

    private void Start()
    {
        // Health is filled before RunStart so the base start sees a full health value.
        Health = MaxHealth;

        RunStart();
        HealthBarLength = Screen.width/2;
        StopDistance = 8f;

        // The windup length and leaf count come from GuiManager, replacing the inspector values.
        WindupThreshold = GuiManager.Instance.TreantWindupThreshold;
        LeafCountMax = GuiManager.Instance.LeafCountMaxAlter;

       
       
        
        // The rally point is found by name, and movetohero needs it on the first frame.
        Rally = GameObject.Find("TreantRally");

        


    }

    public override void takedamage(int damage)
    {
        Health -= damage;
        Instantiate(Resources.Load("BulbHitSpark"), transform.position, transform.rotation);
        if (Health <= 0)
        {
            Death();
        }
    }

    private void Touchground()
    {
        // The ray starts one unit above the treant and points straight down.
        Ray ray = new Ray(transform.position + Vector3.up, -Vector3.up);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.tag.Equals("Ground"))
            {
                // The snap only happens when the hit is tagged Ground and lies more than 1.5 below
                // the ray origin; other hits leave the position unchanged.
                if (hit.distance > 1.5f) //if he hang in the air in a downward calm way
                {
                    transform.localPosition -= new Vector3(0, hit.distance - 9.75f, 0);
                }
            }
        }
    }
}
