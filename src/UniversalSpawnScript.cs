/*
 * Runs a closed-room encounter: when the object named Edward enters this trigger, it closes up to
 * five gates, spawns up to twenty creature prefabs at their matching spawn points and can switch
 * the music. Update then waits for EnemiesKilled to equal TotalSpawns, opens the gates, marks the
 * event cleared and drops up to three rewards once. GuiManager's respawn flag resets the encounter
 * so it can run again. A checkpoint reached after clearing banks EventScore and locks the event.
 */
using UnityEngine;

public class UniversalSpawnScript : MonoBehaviour {
	/// <summary>
	/// Spawn points, paired by number with the creature prefabs below; SpawnN is read only when
	/// TotalSpawns is at least N.
	/// </summary>
	public GameObject Spawn1;
	public GameObject Spawn2;
	public GameObject Spawn3;
	public GameObject Spawn4;
	public GameObject Spawn5;
	public GameObject Spawn6;
	public GameObject Spawn7;
	public GameObject Spawn8;
	public GameObject Spawn9;
	public GameObject Spawn10;
	public GameObject Spawn11;
	public GameObject Spawn12;
	public GameObject Spawn13;
	public GameObject Spawn14;
	public GameObject Spawn15;
	public GameObject Spawn16;
	public GameObject Spawn17;
	public GameObject Spawn18;
	public GameObject Spawn19;
	public GameObject Spawn20;
	
	/// <summary>
	/// Prefabs to instantiate; creatureN appears at SpawnN, so both must be set for every index up
	/// to TotalSpawns.
	/// </summary>
	public GameObject creature1;
	public GameObject creature2;
	public GameObject creature3;
	public GameObject creature4;
	public GameObject creature5;
	public GameObject creature6;
	public GameObject creature7;
	public GameObject creature8;
	public GameObject creature9;
	public GameObject creature10;
	public GameObject creature11;
	public GameObject creature12;
	public GameObject creature13;
	public GameObject creature14;
	public GameObject creature15;
	public GameObject creature16;
	public GameObject creature17;
	public GameObject creature18;
	public GameObject creature19;
	public GameObject creature20;

	/// <summary>
	/// RewardSpawnN gives the position and rotation for RewardN.
	/// </summary>
	public GameObject RewardSpawn1;
	public GameObject RewardSpawn2;
	public GameObject RewardSpawn3;

	public GameObject Reward1;
	public GameObject Reward2;
	public GameObject Reward3;

	/// <summary>
	/// This is both the number of creatures spawned on entry and the kill count that clears the
	/// event.
	/// </summary>
	public int TotalSpawns;
	/// <summary>
	/// TotalSpawns is reset to this value on respawn.
	/// </summary>
	public int TotalSpawnsDefault;
	/// <summary>
	/// Compared for equality with TotalSpawns each frame, so with TotalSpawns at 0 the event clears
	/// at once, even before entry.
	/// </summary>
	public int EnemiesKilled;

	/// <summary>
	/// The number of gates used works as a threshold: 3 closes Gate, Gate2 and Gate3 on entry.
	/// </summary>
	public int GateNumber;

	/// <summary>
	/// Number of rewards dropped on clear, from 0 to 3.
	/// </summary>
	public int RewardNumber;

	public GameObject Gate;
	public GameObject Gate2;
	public GameObject Gate3;
	public GameObject Gate4;
	public GameObject Gate5;
	public bool EventStarted;
	public bool EventCleared;
	/// <summary>
	/// Once set, Update skips all its work, including respawn resets, and entry no longer starts
	/// the event.
	/// </summary>
	public bool EventLocked;
	public bool RewardsGiven;
	/// <summary>
	/// ChangeMusic sets MusicPlay on entry; MusicPlay then hands MusicChange to GuiManager and
	/// clears itself.
	/// </summary>
	public bool ChangeMusic;
	public bool MusicPlay;
	public bool FinalEvent;
	public AudioClip MusicChange;
	public int EventScore;

	/// <summary>
	/// With BranchEvent set, entry hides TwinEvent and respawn shows it again.
	/// </summary>
	public bool BranchEvent;
	public GameObject TwinEvent;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!EventLocked)
		{
		if(EnemiesKilled == TotalSpawns)
		{

			if(GateNumber >= 1)
			{
			Gate.gameObject.SetActive(false);
			}
			if(GateNumber >= 2)
			{
			Gate2.gameObject.SetActive(false);
			}
			// Gate3 opens on clear only for the final event; otherwise it stays closed after
			// clearing.
			if(FinalEvent)
			{
				if(GateNumber >= 3)
				{
					Gate3.gameObject.SetActive(false);
				}
			}
			if(GateNumber >= 4)
			{
			Gate4.gameObject.SetActive(false);
			}
			EventCleared = true;
		}

		// This runs every frame while respawn is set. The encounter's GateNumber gates hide and
		// the trigger re-enables so the encounter can start again.
		if(GuiManager.Instance.respawn)
			{
				if(BranchEvent)
				{
					TwinEvent.gameObject.SetActive(true);
				}
			// Restores the spawn count and re-enables this trigger, which entry disabled, so the
			// next entry starts the wave over.
			TotalSpawns = TotalSpawnsDefault;
			collider.enabled = true;
			RewardsGiven = false;
			EventStarted = false;
			EnemiesKilled = 0;
			EventCleared = false;
				if(GateNumber >= 1) Gate.gameObject.SetActive(false);
				if(GateNumber >= 2) Gate2.gameObject.SetActive(false);
				if(GateNumber >= 3) Gate3.gameObject.SetActive(false);
				if(GateNumber >= 4) Gate4.gameObject.SetActive(false);
				if(GateNumber >= 5) Gate5.gameObject.SetActive(false);
		}

		if(GuiManager.Instance.CheckPointReached)
		{
			if(EventCleared)

		{
		GuiManager.Instance.BankedScore += EventScore;
		// Setting the lock here also stops this block from running again, so EventScore is banked
		// only once.
		EventLocked = true;
		}

		}
		
		// RewardsGiven makes the drop happen once per clear; respawn resets it so a later clear
		// rewards again.
		if(EventCleared && !RewardsGiven)
		{
			GuiManager.Instance.EventFinished = true;
			if(RewardNumber >= 1)
			{
			Instantiate(Reward1, RewardSpawn1.transform.position, RewardSpawn1.transform.rotation);
			}
			if(RewardNumber >= 2)
			{
			Instantiate(Reward2, RewardSpawn2.transform.position, RewardSpawn2.transform.rotation);
			}
			if(RewardNumber >= 3)
			{
			Instantiate(Reward3, RewardSpawn3.transform.position, RewardSpawn3.transform.rotation);
			}
			
			RewardsGiven = true;
		}
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.name.Equals("Edward"))
		{
			if(BranchEvent)
			{
				TwinEvent.gameObject.SetActive(false);
			}
			if(!EventLocked)
			{
			GuiManager.Instance.CurrentEvent = gameObject;
		if(!EventStarted)
		{
			// Disabling the collider stops further trigger entries until respawn re-enables it.
			collider.enabled = false;
			if(ChangeMusic)
			{
			MusicPlay = true;
			}
			if(MusicPlay)
			{
				GuiManager.Instance.MusicPlay = false;
				MusicPlay = false;
				GuiManager.Instance.Music = MusicChange;
			}
			if(GateNumber >= 1)
			{
			Gate.gameObject.SetActive(true);
			}
			if(GateNumber >= 2)
			{
			Gate2.gameObject.SetActive(true);
			}
			if(GateNumber >= 3)
			{
			Gate3.gameObject.SetActive(true);
			}
			if(GateNumber >= 4)
			{
			Gate4.gameObject.SetActive(true);
			}
			if(GateNumber >= 5)
			{
			Gate5.gameObject.SetActive(true);
			}
			// Each creature index spawns when TotalSpawns reaches it, e.g. 3 spawns creature1 to
			// creature3.
			if(TotalSpawns >= 1)
			{
			Instantiate(creature1, Spawn1.transform.position, Spawn1.transform.rotation);
			}
			if(TotalSpawns >= 2)
			{
			Instantiate(creature2, Spawn2.transform.position, Spawn2.transform.rotation);
			}
			if(TotalSpawns >= 3)
			{
			Instantiate(creature3, Spawn3.transform.position, Spawn3.transform.rotation);
			}
			if(TotalSpawns >= 4)
			{
			Instantiate(creature4, Spawn4.transform.position, Spawn4.transform.rotation);
			}
			if(TotalSpawns >= 5)
			{
			Instantiate(creature5, Spawn5.transform.position, Spawn5.transform.rotation);
			}		
			if(TotalSpawns >= 6)
			{
			Instantiate(creature6, Spawn6.transform.position, Spawn6.transform.rotation);
			}
			if(TotalSpawns >= 7)
			{
			Instantiate(creature7, Spawn7.transform.position, Spawn7.transform.rotation);
			}
			if(TotalSpawns >= 8)
			{
			Instantiate(creature8, Spawn8.transform.position, Spawn8.transform.rotation);
			}
			if(TotalSpawns >= 9)
			{
			Instantiate(creature9, Spawn9.transform.position, Spawn9.transform.rotation);
			}
			if(TotalSpawns >= 10)
			{
			Instantiate(creature10, Spawn10.transform.position, Spawn10.transform.rotation);
			}
			if(TotalSpawns >= 11)
			{
			Instantiate(creature11, Spawn11.transform.position, Spawn11.transform.rotation);
			}
			if(TotalSpawns >= 12)
			{
			Instantiate(creature12, Spawn12.transform.position, Spawn12.transform.rotation);
			}
			if(TotalSpawns >= 13)
			{
			Instantiate(creature13, Spawn13.transform.position, Spawn13.transform.rotation);
			}		
			if(TotalSpawns >= 14)
			{
			Instantiate(creature14, Spawn14.transform.position, Spawn14.transform.rotation);
			}
			if(TotalSpawns >= 15)
			{
			Instantiate(creature15, Spawn15.transform.position, Spawn15.transform.rotation);
			}
			if(TotalSpawns >= 16)
			{
			Instantiate(creature16, Spawn16.transform.position, Spawn16.transform.rotation);
			}
			if(TotalSpawns >= 17)
			{
			Instantiate(creature17, Spawn17.transform.position, Spawn17.transform.rotation);
			}
			if(TotalSpawns >= 18)
			{
			Instantiate(creature18, Spawn18.transform.position, Spawn18.transform.rotation);
			}
			if(TotalSpawns >= 19)
			{
			Instantiate(creature19, Spawn19.transform.position, Spawn19.transform.rotation);
			}
			if(TotalSpawns >= 20)
			{
			Instantiate(creature20, Spawn20.transform.position, Spawn20.transform.rotation);
			}
			// With the collider already off, this flag also keeps a repeated entry from spawning
			// the wave twice.
			EventStarted = true;
		}
	}
	}
	}
}
