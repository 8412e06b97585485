/*
 * Runs a staged arena fight. Edward entering the trigger spawns eight aphids at StoneSpawn1 to
 * StoneSpawn8 and closes the first vine wall. Update checks the public counters every frame. At 20
 * aphid kills it spawns four bulbs, and at 4 bulb kills it spawns the treant and opens the second
 * wall. Once Bosskilled is set, which Treant's Death does, it opens the third wall. Each
 * PhaseNComplete flag makes its stage run only once, and the wall references found in Start must
 * exist before the trigger fires.
 */
using UnityEngine;

public class StonePlatformEvent : MonoBehaviour
{
    public int AphidKills;
    public bool Bosskilled;
    public int BulbKills;
    public bool Cutscene;
    private static StonePlatformEvent instance;
    public bool Phase1Complete;
    public bool Phase2Complete;
    public bool Phase3Complete;
    private GameObject VineWallOne;
    private GameObject VineWallThree;
    private GameObject VineWallTwo;

    private void Awake()
    {
        // Exposes the last-awakened instance through Instance so the treant can report its death.
        instance = this;
    }

    private void OnTriggerEnter(Collider target)
    {
        //if edward, and phase1 is still false
        if (target.gameObject.name.Equals("Edward") && !Phase1Complete)
        {
            audio.Play();
            audio.volume = GuiManager.Instance.SoundVolume;


            // All eight spawn points are found by name; a missing one stops the wave with a null
            // reference partway through.
            GameObject SpawnPoint1 = GameObject.Find("StoneSpawn1");
            GameObject SpawnPoint2 = GameObject.Find("StoneSpawn2");
            GameObject SpawnPoint3 = GameObject.Find("StoneSpawn3");
            GameObject SpawnPoint4 = GameObject.Find("StoneSpawn4");
            GameObject SpawnPoint5 = GameObject.Find("StoneSpawn5");
            GameObject SpawnPoint6 = GameObject.Find("StoneSpawn6");
            GameObject SpawnPoint7 = GameObject.Find("StoneSpawn7");
            GameObject SpawnPoint8 = GameObject.Find("StoneSpawn8");

            GameObject Aphid = Resources.Load("Aphid") as GameObject;

            Instantiate(Aphid, SpawnPoint1.transform.position, SpawnPoint1.transform.rotation);
            Instantiate(Aphid, SpawnPoint2.transform.position, SpawnPoint2.transform.rotation);
            Instantiate(Aphid, SpawnPoint3.transform.position, SpawnPoint3.transform.rotation);
            Instantiate(Aphid, SpawnPoint4.transform.position, SpawnPoint4.transform.rotation);
            Instantiate(Aphid, SpawnPoint5.transform.position, SpawnPoint5.transform.rotation);
            Instantiate(Aphid, SpawnPoint6.transform.position, SpawnPoint6.transform.rotation);
            Instantiate(Aphid, SpawnPoint7.transform.position, SpawnPoint7.transform.rotation);
            Instantiate(Aphid, SpawnPoint8.transform.position, SpawnPoint8.transform.rotation);


            Phase1Complete = true;
            // Enabling the collider and renderer closes the first wall behind Edward.
            VineWallOne.GetComponent<BoxCollider>().enabled = true;
            VineWallOne.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    private void Start()
    {
        VineWallOne = GameObject.Find("VineWall");
        VineWallTwo = GameObject.Find("VineWallB");
        VineWallThree = GameObject.Find("VineWallC");
    }

    private void Update()
    {
        // The kill counter is public and is not incremented in this class, so something outside it
        // must count the aphids.
        if (AphidKills >= 20 && !Phase2Complete)
        {
            GameObject SpawnPoint1 = GameObject.Find("BulbSpawn1");
            GameObject SpawnPoint2 = GameObject.Find("BulbSpawn2");
            GameObject SpawnPoint3 = GameObject.Find("BulbSpawn3");
            GameObject SpawnPoint4 = GameObject.Find("BulbSpawn4");

            GameObject Bulb = Resources.Load("Bulb") as GameObject;

            Instantiate(Bulb, SpawnPoint1.transform.position, SpawnPoint1.transform.rotation);
            Instantiate(Bulb, SpawnPoint2.transform.position, SpawnPoint2.transform.rotation);
            Instantiate(Bulb, SpawnPoint3.transform.position, SpawnPoint3.transform.rotation);
            Instantiate(Bulb, SpawnPoint4.transform.position, SpawnPoint4.transform.rotation);


            Phase2Complete = true;
        }


        if (BulbKills >= 4 && !Phase3Complete)
        {
            // The flag is set before spawning, so the treant appears once even though this check
            // runs every frame.
            Phase3Complete = true;
            print("treant should spawn");

            GameObject SpawnPoint1 = GameObject.Find("TreantSpawn");

            GameObject Treant = Resources.Load("Treant") as GameObject;

            Instantiate(Treant, SpawnPoint1.transform.position, SpawnPoint1.transform.rotation);

            // Disabling collider and renderer opens the second wall as the treant arrives.
            VineWallTwo.GetComponent<BoxCollider>().enabled = false;
            VineWallTwo.GetComponent<MeshRenderer>().enabled = false;
        }


        // This branch repeats every frame after the kill, which is harmless because disabling
        // components again does nothing new.
        if (Bosskilled)
        {
            VineWallThree.GetComponent<BoxCollider>().enabled = false;
            VineWallThree.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public static StonePlatformEvent Instance
    {
        get { return instance; }
    }
}
