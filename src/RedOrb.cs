/*
 * An orb enemy drawn toward a lure object and always turned to face the GargoyleLord. Type 1 orbs
 * count up the boss's BarrierCrystals in Start and emit green particles every half second. Their
 * Death counts the crystals back down, which makes the number of live type 1 orbs what the crystal
 * bar shows. Type 2 orbs show a trail only while the boss is in state 2. Touching Edward outside
 * his invincibility frame damages him.
 */
using UnityEngine;

public class RedOrb : Enemy
{
    public GameObject RedOrbLure;
    public GameObject Boss;
    public int TurnTime = 0;
    public int Orbtype;
    public float FeedTime =0;

    private void Start()
    {
        RunStart();
        // The boss is looked up once here and reused by every later method, so GargoyleLord must
        // exist when the orb starts.
        Boss = GameObject.Find("GargoyleLord");
        if (Orbtype == 1)
        {
            GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();
            BossScript.BarrierCrystals += 1;
        }
    }

    protected override void RunUpdate()
    {
        // Particles are spaced by a half-second timer that resets after each check passes.
        FeedTime += Time.deltaTime;
        if (FeedTime >= 0.5)
        {
            if (Orbtype == 1)
            {
                Instantiate(Resources.Load("GreenParticles"), transform.position, transform.rotation);
            }
            FeedTime = 0;
        }
        movetohero();

        GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();
        if (Orbtype == 2)
        {


           
            if (BossScript.BossState == 2)
            {
                GetComponent<TrailRenderer>().enabled = true;
            }
            else
            {
                GetComponent<TrailRenderer>().enabled = false;
            }
        }
    }

    public override void Death()
    {
        GargoyleLord BossScript = Boss.gameObject.GetComponent<GargoyleLord>();
        // Only type 1 orbs add a crystal in Start, so only they take one off.
        if (Orbtype == 1)
        {
            BossScript.BarrierCrystals -= 1;
        }

        Destroy(gameObject);
        // Destroy takes effect at the end of the frame, so the orb's position and rotation are
        // still readable for the spark here.
        Instantiate(Resources.Load("OrbHitSpark2"), transform.position, transform.rotation);
    }

    public override void takedamage(int damage)
    {
        Health -= damage;
        // A spark spawns on every hit, including the one that kills.
        Instantiate(Resources.Load("HitSpark"), transform.position, transform.rotation);
        if (Health <= 0)
        {
            Death();
        }
    }

    protected override void movetohero()
    {
        Vector3 position = transform.position;
        Vector3 destination = RedOrbLure.transform.position;
        position = destination - position;

        // Moves a fixed mySpeed per frame toward the lure.
        position = position.normalized*mySpeed;
        transform.position += position;

        Vector3 lookPosition = Boss.transform.position - transform.position;
        // The vertical offset is dropped so the orb only yaws toward the boss and never tilts.
        lookPosition.y = 0;
        var lookRotation = Quaternion.LookRotation(lookPosition);
        // TurnTime is an int defaulting to 0, which makes the Slerp factor 0 and leaves rotation
        // unchanged unless it is set in the inspector.
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime*TurnTime);
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name.Equals("Edward") && !(Edward.Instance.InvincibilityFrame))
        {
            // Sets the invincibility flag before dealing damage, so further contacts are ignored
            // until something clears it.
            Edward.Instance.InvincibilityFrame = true;
            Edward.Instance.TakeDamage(GuiManager.Instance.AphidDamageAlter);
        }
    }
}
