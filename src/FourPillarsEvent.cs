/*
 * Runs a wave fight inside a trigger zone in three steps. The player's first entry closes
 * FrontGate and spawns four Aphids at the FlyTrapSpawn points. Once AphidKills reaches 4, a second
 * wave of eight Aphids follows. At 12 kills, matching the 4 + 8 spawned, Update opens VineWall and
 * destroys this object. Instance lets enemies raise the kill counters.
 */
using UnityEngine;

public class FourPillarsEvent : MonoBehaviour {


    public int AphidKills = 0;
	public int FlyTrapKills = 0;
	private GameObject FrontGate;
	private static FourPillarsEvent instance;
	
	public bool Phase1Complete = false;
	public bool Phase2Complete = false;
	private GameObject VineWallOne;

    public AudioClip SpawnSound;
    
    private void Awake() {
        instance = this;
    }
	
	/// <summary>
	/// Phase1Complete makes this wave fire only once. The gate is shown and made solid by enabling
	/// its renderer and collider.
	/// </summary>
	private void OnTriggerEnter(Collider target)
	{
		if(target.gameObject.name.Equals("Edward")) {
		if(Phase1Complete == false) {
			audio.Play();
    audio.volume = GuiManager.Instance.SoundVolume;
			FrontGate.GetComponent<BoxCollider>().enabled = true;
			FrontGate.GetComponent<MeshRenderer>().enabled = true;	
			///Aphid 1 spawning
			GameObject FlyTrapSpawnOne = GameObject.Find("FlyTrapSpawn1");
			GameObject FlyTrapSpawnTwo = GameObject.Find("FlyTrapSpawn2");
			GameObject FlyTrapSpawnThree = GameObject.Find("FlyTrapSpawn3");
			GameObject FlyTrapSpawnFour = GameObject.Find("FlyTrapSpawn4");
			GameObject Aphid = Resources.Load ("Aphid") as GameObject;
			Instantiate(Aphid, FlyTrapSpawnOne.transform.position, FlyTrapSpawnOne.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnTwo.transform.position, FlyTrapSpawnTwo.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnThree.transform.position, FlyTrapSpawnThree.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnFour.transform.position, FlyTrapSpawnFour.transform.rotation);
			Phase1Complete = true;
			}
		}
	}
	
	private void OnTriggerStay(Collider target)
	{
			// OnTriggerStay runs for any collider inside the zone, so the second wave can start as
			// soon as the kill count is reached without the player re-entering. Phase2Complete
			// limits it to one wave.
			if(AphidKills >= 4 && Phase2Complete == false) {
                audio.Play();
                audio.volume = GuiManager.Instance.SoundVolume;
				GameObject FlyTrapSpawnOne = GameObject.Find("FlyTrapSpawn1");
			GameObject FlyTrapSpawnTwo = GameObject.Find("FlyTrapSpawn2");
			GameObject FlyTrapSpawnThree = GameObject.Find("FlyTrapSpawn3");
			GameObject FlyTrapSpawnFour = GameObject.Find("FlyTrapSpawn4");
			GameObject AphidSpawnOne = GameObject.Find("AphidSpawn1");
			GameObject AphidSpawnTwo = GameObject.Find("AphidSpawn2");
			GameObject AphidSpawnThree = GameObject.Find("AphidSpawn3");
			GameObject AphidSpawnFour = GameObject.Find("AphidSpawn4");
			GameObject Aphid = Resources.Load ("Aphid") as GameObject;
			
			
			Instantiate(Aphid, FlyTrapSpawnOne.transform.position, FlyTrapSpawnOne.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnTwo.transform.position, FlyTrapSpawnTwo.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnThree.transform.position, FlyTrapSpawnThree.transform.rotation);
			Instantiate(Aphid, FlyTrapSpawnFour.transform.position, FlyTrapSpawnFour.transform.rotation);
			
			// These four take their position from the AphidSpawn points but their rotation from
			// the matching FlyTrapSpawn point.
			Instantiate(Aphid, AphidSpawnOne.transform.position, FlyTrapSpawnOne.transform.rotation);
			Instantiate(Aphid, AphidSpawnTwo.transform.position, FlyTrapSpawnTwo.transform.rotation);
			Instantiate(Aphid, AphidSpawnThree.transform.position, FlyTrapSpawnThree.transform.rotation);
			Instantiate(Aphid, AphidSpawnFour.transform.position, FlyTrapSpawnFour.transform.rotation);
			
				Phase2Complete = true;
			}
			
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		VineWallOne = GameObject.Find("VineWall");
		FrontGate = GameObject.Find("FrontGate");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// At 12 kills the wall is disabled by turning off its collider and renderer, and the event
		// removes itself so this runs once.
		if(AphidKills >= 12) {
			VineWallOne.GetComponent<BoxCollider>().enabled = false;
			VineWallOne.GetComponent<MeshRenderer>().enabled = false;	
			Destroy(gameObject);
		}
	}
	
	 	public static FourPillarsEvent Instance
    {
        get { return instance; }
    }
}
