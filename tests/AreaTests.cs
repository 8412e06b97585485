using System.Linq;
using UnityEngine;
using Xunit;

public class AreaTests
{
	[Fact]
	public void ArenaClosesSpawnsThenOpensItsGatesAndDropsItsRewardsOnce()
	{
		GuiManager g = Play.Gameplay();
		UniversalSpawnScript arena = Play.Find<UniversalSpawnScript>("Arena");
		arena.GateNumber = 5;
		arena.ChangeMusic = true;
		arena.MusicChange = new AudioClip("ArenaMusic");
		// Putting Edward at z 35 is what starts the arena; two frames later it must be the current
		// event.
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run(2);
		Assert.Same(arena.gameObject, g.CurrentEvent);
		Assert.Equal(5, Engine.ActiveObjects().Count(o => o.name.StartsWith("Gate")));
		// Three aphids spawn in this order, 10 units apart on x.
		Assert.Equal(new[] { -10f, 0f, 10f }, Engine.ActiveObjects().Where(o => o.name == "Aphid(Clone)").Select(o => o.transform.position.x));
		Assert.Equal("ArenaMusic", g.audio.clip.name);

		Play.Hit("Aphid(Clone)", 10);
		// A kill counts 1.5 s after the lethal hit (see the falling aphid test), so 1.6 s is
		// enough for all three.
		Play.Seconds(1.6f);
		Assert.Equal(3, arena.EnemiesKilled);
		Assert.True(arena.EventCleared);
		// With GateNumber 5, only Gate3 and Gate5 are still active once the arena is cleared.
		Assert.Equal(new[] { "Gate3", "Gate5" }, Engine.ActiveObjects().Where(o => o.name.StartsWith("Gate")).Select(o => o.name));
		Assert.Equal(1, Play.Count("HealthPickup(Clone)"));
		Assert.Equal(1, Play.Count("ManaPickup(Clone)"));
		// After 1.5 s more, both gates are gone, with one GateDisable effect each.
		Play.Seconds(1.5f);
		Assert.Null(GameObject.Find("Gate3"));
		Assert.Null(GameObject.Find("Gate5"));
		Assert.Equal(2, Play.Count("GateDisable(Clone)"));
		// Two more seconds still leave a single health pickup: the reward drops only once.
		Play.Seconds(2);
		Assert.Equal(1, Play.Count("HealthPickup(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void CheckpointBanksAClearedArenaAndLocksIt()
	{
		GuiManager g = Play.Gameplay();
		UniversalSpawnScript arena = Play.Find<UniversalSpawnScript>("Arena");
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run(2);
		Play.Hit("Aphid(Clone)", 10);
		Play.Seconds(1.6f);
		// Walking on to z 80 locks the cleared arena.
		Edward.Instance.transform.position = new Vector3(0, 0, 80);
		Engine.Run();
		Assert.True(arena.EventLocked);
		Play.Seconds(2);
		Assert.Equal(5000 + 500, g.TotalScore);
		// After a death and the 4.2 s that follow, the locked arena stays cleared with its
		// collider off, so it cannot start again.
		Edward.Instance.TakeDamage(100);
		Play.Seconds(4.2f);
		Assert.True(arena.EventCleared);
		Assert.False(arena.collider.enabled);
		Play.NoException();
	}

	[Fact]
	public void BranchTwinHidesOnEntryAndTheFrontGateTriggerOpensTheGate()
	{
		Play.Gameplay();
		UniversalSpawnScript arena = Play.Find<UniversalSpawnScript>("Arena");
		arena.BranchEvent = true;
		arena.TwinEvent = Game.Obj("Twin", new Vector3(0, 0, 200));
		// The door trigger at z -10 opens FrontGate by turning off both its collider and its
		// renderer.
		GameObject gate = Play.Wall("FrontGate", new Vector3(0, 0, -20));
		GameObject door = Game.Obj("Door", new Vector3(0, 0, -10));
		Game.Box(door, new Vector3(4, 4, 4), true);
		door.AddComponent<TrigDoorActivate>();
		Engine.Run();
		Edward.Instance.transform.position = new Vector3(0, 0, -10);
		Engine.Run();
		Assert.False(gate.GetComponent<BoxCollider>().enabled);
		Assert.False(gate.GetComponent<MeshRenderer>().enabled);
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run();
		// The twin hides while the branch arena runs and shows again after Edward takes 100
		// damage.
		Assert.False(arena.TwinEvent.activeSelf);
		Edward.Instance.TakeDamage(100);
		Engine.Run(2);
		Assert.True(arena.TwinEvent.activeSelf);
		Play.NoException();
	}

	[Fact]
	public void EndTriggerShowsTheVictoryScreenOnce()
	{
		GuiManager g = Play.Gameplay("Paladin Button");
		Edward.Instance.TakeDamage(10);
		Edward.Instance.transform.position = new Vector3(0, 0, 100);
		Engine.Run(2);
		Assert.Equal(GuiManager.MENU_ENDGAME_A, g.iMenuState);
		Assert.True(Play.Shows("box: Victory!!!"));
		Assert.True(Play.Shows("label: DifficultyCleared: Paladin"));
		// The one TakeDamage(10) above is the single hit counted here.
		Assert.True(Play.Shows("label: Times Hit:  1"));
		Assert.True(Play.Shows("label: Continues used:  0"));
		Assert.True(Play.Shows("label: ClearTime:  0:0"));
		Assert.Equal(1, Engine.Log.Count(l => l == "yourwinner"));
		// Leaving and re-entering the end trigger must not log the victory a second time.
		Edward.Instance.transform.position = Vector3.zero;
		Engine.Run();
		Edward.Instance.transform.position = new Vector3(0, 0, 100);
		Engine.Run();
		Assert.Equal(1, Engine.Log.Count(l => l == "yourwinner"));
		Play.NoException();
	}

	[Fact]
	public void AphidWaitsChasesWindsUpAndLunges()
	{
		Play.Gameplay();
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run(2);
		Transform aphid = GameObject.Find("Aphid(Clone)").transform;
		Vector3 start = aphid.position;
		// The aphid waits about a second before it moves: still at 0.95 s, moving after 1.05 s.
		Play.Seconds(0.95f);
		Assert.Equal(start, aphid.position);
		Play.Seconds(0.1f);
		start = aphid.position;
		// Ten frames cover 3 units, so the chase runs at 0.3 units a frame.
		Engine.Run(10);
		Assert.Equal(3f, Vector3.Distance(start, aphid.position), 2);
		Play.Seconds(1.5f);
		// The chase stops 7.7 to 8 units from Edward, where the windup effects build up.
		Assert.InRange(Vector3.Distance(aphid.position, Edward.Instance.transform.position), 7.7f, 8f);
		Assert.Equal(0, Play.Count("AphidAssault(Clone)"));
		Assert.True(Play.Count("AphidWindup(Clone)") > 10);
		Aphid a = aphid.GetComponent<Aphid>();
		// Up to 60 frames for the windup to end; the lunge then covers 0.5 units a frame.
		for (int i = 0; i < 60 && !a.Lethal; i++) Engine.Run();
		start = aphid.position;
		Engine.Run();
		Assert.Equal(0.5f, Vector3.Distance(start, aphid.position), 2);
		Assert.True(Play.Count("AphidAssault(Clone)") > 0);
		Play.NoException();
	}

	[Fact]
	public void AphidFallsThenCountsAndAFrozenOneShattersAtOnce()
	{
		Play.Gameplay();
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run(2);
		UniversalSpawnScript arena = Play.Find<UniversalSpawnScript>("Arena");
		Aphid[] aphids = Engine.ActiveObjects().Where(o => o.name == "Aphid(Clone)").Select(o => o.GetComponent<Aphid>()).ToArray();
		aphids[0].takedamage(10);
		Engine.Run();
		Assert.True(aphids[0].bDying);
		// The dying aphid counts after 1.5 s: none at 1.4 s, one at 1.5 s.
		Play.Seconds(1.4f);
		Assert.Equal(0, arena.EnemiesKilled);
		Play.Seconds(0.1f);
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("AphidSpark(Clone)"));
		Assert.Equal(2, Play.Count("Aphid(Clone)"));
		// A frozen aphid counts inside takedamage itself, before any frame runs, and shatters on
		// the next frame.
		aphids[1].Frozen = true;
		aphids[1].takedamage(10);
		Assert.Equal(2, arena.EnemiesKilled);
		Engine.Run();
		Assert.Equal(1, Play.Count("IceSparkSmall(Clone)"));
		Assert.Equal(1, Play.Count("Aphid(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void BulbSpawnsAphidsHidesWhileFrozenAndDiesAtThirty()
	{
		Play.Gameplay("SquireButton");
		UniversalSpawnScript arena = Play.Arena(new Vector3(200, 0, 0));
		Edward.Instance.transform.position = new Vector3(200, 0, 0);
		Engine.Run();
		Bulb bulb = Play.Spawn("Bulb", new Vector3(230, 0, 0)).GetComponent<Bulb>();
		Engine.Run();
		// On SquireButton the bulb spawns every 8 seconds, at its BulbSpawnPoint.
		Assert.Equal(8f, bulb.SpawnThreshold);
		Play.Seconds(8);
		Assert.Equal(1, arena.TotalSpawns);
		Assert.Equal(bulb.BulbSpawnPoint.transform.position, GameObject.Find("Aphid(Clone)").transform.position);
		bulb.Frozen = true;
		// With freezetime 1 the spout and light hide while frozen; the spout is back after 1.1 s.
		bulb.freezetime = 1;
		Engine.Run();
		Assert.False(bulb.Spout.activeSelf);
		Assert.False(bulb.AmbeinceLight.activeSelf);
		Play.Seconds(1.1f);
		Assert.True(bulb.Spout.activeSelf);
		// 20 damage only sparks; 10 more, 30 in all, kills the bulb.
		bulb.takedamage(20);
		Assert.Equal(1, Play.Count("BulbHitSpark(Clone)"));
		bulb.takedamage(10);
		Engine.Run();
		Assert.Equal(1, Play.Count("BulbSpark(Clone)"));
		Assert.Equal(0, Play.Count("Bulb(Clone)"));
		Assert.Equal(1, arena.EnemiesKilled);
		Play.NoException();
	}

	/// <summary>
	/// A second event area 60 wide around the given point, with gates, a vine wall and four spawn
	/// points per enemy kind.
	/// </summary>
	static FourPillarsEvent FourPillars(Vector3 at)
	{
		Play.Arena(at);
		GameObject area = Game.Obj("FourPillars", at);
		Game.Box(area, new Vector3(60, 10, 60), true);
		area.AddComponent<AudioSource>();
		Play.Walls(at + new Vector3(0, 0, -30), "FrontGate");
		Play.Walls(at + new Vector3(0, 0, 30), "VineWall");
		Play.Points(at + new Vector3(-10, 0, 20), "FlyTrapSpawn1", "FlyTrapSpawn2", "FlyTrapSpawn3", "FlyTrapSpawn4");
		Play.Points(at + new Vector3(-10, 0, 25), "AphidSpawn1", "AphidSpawn2", "AphidSpawn3", "AphidSpawn4");
		return area.AddComponent<FourPillarsEvent>();
	}

	[Fact]
	public void FlytrapHasFiftyHealthAndItsDeathCountsInTheFourPillars()
	{
		Play.Gameplay();
		FourPillarsEvent pillars = FourPillars(new Vector3(200, 0, 0));
		Flytrap trap = Play.Spawn("Flytrap", new Vector3(220, 0, 0)).GetComponent<Flytrap>();
		Engine.Run();
		// 40 damage leaves the flytrap alive and 10 more kills it, so its health is 50.
		trap.takedamage(40);
		Engine.Run();
		Assert.Equal(0, pillars.FlyTrapKills);
		trap.takedamage(10);
		Engine.Run();
		Assert.Equal(1, pillars.FlyTrapKills);
		Assert.Equal(0, Play.Count("Flytrap(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void FourPillarsBringTwoWavesThenOpenTheVineWall()
	{
		Play.Gameplay();
		FourPillarsEvent pillars = FourPillars(new Vector3(200, 0, 0));
		Edward.Instance.transform.position = new Vector3(0, 0, 35);
		Engine.Run(2);
		// Kills in the first arena must not count toward the four pillars.
		Play.Hit("Aphid(Clone)", 10);
		Play.Seconds(1.6f);
		Assert.Equal(0, pillars.AphidKills);
		Edward.Instance.transform.position = new Vector3(200, 0, 0);
		Engine.Run();
		Assert.True(GameObject.Find("FrontGate").GetComponent<BoxCollider>().enabled);
		Assert.Equal(4, Play.Count("Aphid(Clone)"));
		Play.Hit("Aphid(Clone)", 10);
		Play.Seconds(1.6f);
		Assert.Equal(4, pillars.AphidKills);
		Assert.Equal(8, Play.Count("Aphid(Clone)"));
		Play.Hit("Aphid(Clone)", 10);
		Play.Seconds(1.6f);
		GameObject wall = GameObject.Find("VineWall");
		Assert.False(wall.GetComponent<BoxCollider>().enabled);
		Assert.False(wall.GetComponent<MeshRenderer>().enabled);
		Assert.Null(GameObject.Find("FourPillars"));
		Play.NoException();
	}

	[Fact]
	public void StonePlatformBringsAphidsBulbsAndTheTreant()
	{
		Play.Gameplay();
		Vector3 at = new Vector3(200, 0, 0);
		Play.Arena(at);
		GameObject area = Game.Obj("StonePlatform", at);
		Game.Box(area, new Vector3(60, 10, 60), true);
		area.AddComponent<AudioSource>();
		StonePlatformEvent stone = area.AddComponent<StonePlatformEvent>();
		Play.Walls(at, "VineWall", "VineWallB", "VineWallC");
		// The vine wall starts open so the test can show that the event closes it.
		GameObject.Find("VineWall").GetComponent<BoxCollider>().enabled = false;
		Play.Points(at + new Vector3(-10, 0, 20), "StoneSpawn1", "StoneSpawn2", "StoneSpawn3", "StoneSpawn4", "StoneSpawn5", "StoneSpawn6", "StoneSpawn7", "StoneSpawn8");
		Play.Points(at + new Vector3(-10, 0, -20), "BulbSpawn1", "BulbSpawn2", "BulbSpawn3", "BulbSpawn4");
		Play.Points(at + new Vector3(0, 0, 40), "TreantSpawn", "TreantRally");
		Engine.Run();
		Edward.Instance.transform.position = at;
		Engine.Run();
		Assert.Equal(8, Play.Count("Aphid(Clone)"));
		Assert.True(GameObject.Find("VineWall").GetComponent<BoxCollider>().enabled);
		// Twelve extra aphids join the eight spawned, so the kills reach 20 before the bulbs come.
		for (int i = 0; i < 12; i++) Play.Spawn("Aphid", at + new Vector3(i, 0, 10));
		Engine.Run();
		Play.Hit("Aphid(Clone)", 10);
		Play.Seconds(1.6f);
		Assert.Equal(20, stone.AphidKills);
		Assert.Equal(4, Play.Count("Bulb(Clone)"));
		// Four bulb kills bring the treant and open VineWallB; VineWallC stays until the treant
		// dies.
		Play.Hit("Bulb(Clone)", 30);
		Engine.Run(2);
		Assert.Equal(4, stone.BulbKills);
		Assert.Equal(1, Play.Count("Treant(Clone)"));
		Assert.False(GameObject.Find("VineWallB").GetComponent<MeshRenderer>().enabled);
		Assert.True(GameObject.Find("VineWallC").GetComponent<MeshRenderer>().enabled);
		// 250 damage is enough to kill the treant.
		Play.Hit("Treant(Clone)", 250);
		Engine.Run(2);
		Assert.False(GameObject.Find("VineWallC").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(1, Play.Count("BossDeath(Clone)"));
		Play.NoException();
	}
}
