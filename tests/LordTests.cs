/*
 * Builds the Gargoyle Lord's arena by hand and drives the boss through its three states: a barrier
 * fed by red orbs, a chase with flame spears that drains a shield, and a spell-casting state that
 * moves between corners before dying. Lord() assembles the boss object, its child parts and tuning
 * values, the corner points, the orbs and three HealthBarAdjust bars, then runs two frames.
 * EndPhaseOne and PhaseThree take a fresh boss on to states 2 and 3 by damaging its orbs and the
 * boss itself. The spell test checks the boss's projectiles on their own, with no boss present.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LordTests
{
	/// <summary>
	/// Reassigned by every Lord() call. Play disables test parallelization for the assembly, so
	/// this holds the current test's arena, whose EnemiesKilled is read after the boss dies.
	/// </summary>
	static UniversalSpawnScript arena;

	/// <summary>
	/// Creates a named object at the given position with the given parent.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 at) { return Game.Obj(name, at, parent); }

	/// <summary>The boss's arena: the boss, its corners, its orbs, a feeding orb and the boss bars.</summary>
	static GargoyleLord Lord()
	{
		Play.Gameplay();
		Vector3 at = new Vector3(200, 0, 0);
		arena = Play.Arena(at);
		// With TotalSpawns 1 and creature1 set to RedOrb, the arena adds one orb at OrbSpawn1 to
		// the two placed below. That makes three RedOrbs active in phase one.
		arena.TotalSpawns = 1;
		arena.creature1 = Resources.Load("RedOrb") as GameObject;
		arena.Spawn1 = Game.Obj("OrbSpawn1", at + new Vector3(-20, 0, 20));
		GameObject boss = Game.Obj("GargoyleLord", at);
		boss.tag = "Enemy";
		Game.Box(boss, new Vector3(4, 4, 4));
		boss.AddComponent<Rigidbody>();
		boss.AddComponent<AudioSource>();
		Child("GargoyleFBX2", boss, Vector3.zero).AddComponent<Animator>();
		GargoyleLord lord = boss.AddComponent<GargoyleLord>();
		lord.Rotator = Child("Rotator", boss, Vector3.zero);
		lord.FireRing = Game.Inactive(Game.Weapon("FireRing", boss, Vector3.zero, new Vector3(30, 2, 30)));
		lord.BattleAxe = Game.Inactive(Game.Weapon("BattleAxe", boss, Vector3.zero, new Vector3(6, 2, 6)));
		// The chained assignment parents both weapons to Rotator, so turning Rotator carries them
		// round the boss.
		lord.FireRing.transform.parent = lord.BattleAxe.transform.parent = lord.Rotator.transform;
		lord.InvincibleBarrier = Child("InvincibleBarrier", boss, Vector3.zero);
		lord.SpearModel = Game.Inactive(Child("SpearModel", boss, Vector3.zero));
		lord.OrbSpawn = Child("OrbSpawn", boss, new Vector3(0, 0, 3));
		lord.GargoyleStrike = Child("GargoyleStrike", boss, new Vector3(0, 0, 3));
		lord.BossState = 1;
		lord.SpinSpeed = 10;
		lord.AttackLength = 2;
		lord.TurnTime = 5;
		lord.ResistanceArmor = true;
		// Both are set to 50. Phase two's damage comes off this shield.
		lord.SheildPoints = lord.MaxSheildPoints = 50;
		// Each call makes two points 4 units apart in x, so NorthEastCorner sits 4 units east of
		// NorthWestCorner.
		Play.Points(at + new Vector3(-30, 0, 30), "NorthWestCorner", "NorthEastCorner");
		Play.Points(at + new Vector3(-30, 0, -30), "SouthWestCorner", "SouthEastCorner");
		// Orbtype 1 and 2, placed ten units either side of the boss.
		for (int i = 0; i < 2; i++)
			Play.Spawn("RedOrb", at + new Vector3(-10 + 20 * i, 0, 0)).GetComponent<RedOrb>().Orbtype = 1 + i;
		for (int i = 1; i <= 3; i++)
		{
			GameObject bar = Game.Obj("BossBar" + i, Vector3.zero);
			bar.AddComponent<GUITexture>();
			HealthBarAdjust b = bar.AddComponent<HealthBarAdjust>();
			b.WhichBar = i;
			// Bars 1 to 3 are later checked against crystals, shield and health, each with a
			// 200-pixel maximum.
			b.maxSize = 200;
		}
		// Thirty units south of the boss and inside the 200-unit arena box.
		Edward.Instance.transform.position = at + new Vector3(0, 0, -30);
		Engine.Run(2);
		return lord;
	}

	static void EndPhaseOne(GargoyleLord lord)
	{
		// Ten damage to every live orb, then 2.1 seconds, which is past the wait of about two
		// seconds the phase-one test measures before state 2.
		Play.Hit("RedOrb(Clone)", 10);
		Play.Seconds(2.1f);
		Assert.Equal(2, lord.BossState);
	}

	static GargoyleLord PhaseThree()
	{
		GargoyleLord lord = Lord();
		EndPhaseOne(lord);
		Play.Hit("RedOrb(Clone)", 10);
		// A second round of orb hits plus 50 damage to the boss takes it into state 3.
		lord.takedamage(50);
		Engine.Run();
		Assert.Equal(3, lord.BossState);
		return lord;
	}

	[Fact]
	public void PhaseOneBarrierHoldsWhileOrbsLiveAndItsWeaponsSpin()
	{
		GargoyleLord lord = Lord();
		Assert.Equal(2f, lord.BarrierCrystals);
		lord.takedamage(50);
		// 50 damage leaves Health at 150 even while the barrier holds two crystals.
		Assert.Equal(150f, lord.Health);
		Play.Seconds(1.1f);
		Assert.True(lord.FireRing.activeSelf);
		Assert.False(lord.BattleAxe.activeSelf);
		// After 1.1 seconds FireRing is active, more than forty AphidWindup clones exist and
		// Rotator has turned.
		Assert.True(Play.Count("AphidWindup(Clone)") > 40);
		Assert.NotEqual(0f, lord.Rotator.transform.rotation.eulerAngles.y);
		Play.Seconds(2);
		Assert.False(lord.FireRing.activeSelf);
		// A GreenParticles spawned 10 units from the boss is gone within 0.8 seconds.
		GameObject mote = Play.Spawn("GreenParticles", lord.transform.position + new Vector3(0, 0, -10));
		Play.Seconds(0.8f);
		Assert.DoesNotContain(mote, Engine.ActiveObjects());
		// Moving Edward to 10 units from the boss brings out the battle axe within a second.
		Edward.Instance.transform.position = new Vector3(200, 0, -10);
		Play.Seconds(1);
		Assert.True(lord.BattleAxe.activeSelf);

		// Active orbs are sorted by Orbtype and all sit 5 to 20 units from the boss. Damaging the
		// one sorted last leaves both crystals, while hitting the other two removes them. The
		// three hits leave three OrbHitSpark2 clones.
		RedOrb[] orbs = Engine.ActiveObjects().Select(o => o.GetComponent<RedOrb>()).Where(o => o != null).OrderBy(o => o.Orbtype).ToArray();
		Assert.All(orbs, o => Assert.InRange(Vector3.Distance(o.transform.position, lord.transform.position), 5f, 20f));
		orbs[2].takedamage(10);
		Assert.Equal(2f, lord.BarrierCrystals);
		orbs[0].takedamage(10);
		orbs[1].takedamage(10);
		Assert.Equal(1, Play.Count("OrbHitSpark2(Clone)") - 2);
		Engine.Run();
		// Once both crystals are gone, a single BarrierDestruction appears and the barrier and axe
		// are hidden. State 2 follows between 1.9 and 2.1 seconds later, with StopDistance 8.
		Assert.Equal(0f, lord.BarrierCrystals);
		Assert.Equal(1, Play.Count("BarrierDestruction(Clone)"));
		Assert.False(lord.InvincibleBarrier.activeSelf);
		Assert.False(lord.BattleAxe.activeSelf);
		Play.Seconds(1.9f);
		Assert.Equal(1, lord.BossState);
		Play.Seconds(0.2f);
		Assert.Equal((2, 8f), (lord.BossState, lord.StopDistance));
		Assert.Equal(0, Play.Count("GreenParticles(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void PhaseTwoChasesThrowsFlameSpearsAndDrainsItsShield()
	{
		GargoyleLord lord = Lord();
		EndPhaseOne(lord);
		Play.Seconds(1.5f);
		// The strike point, 3 units ahead of the boss, ends 7.6 to 8 units from Edward, which
		// agrees with StopDistance 8.
		Assert.InRange(Vector3.Distance(lord.GargoyleStrike.transform.position, Edward.Instance.transform.position), 7.6f, 8f);
		Assert.True(lord.SpearModel.activeSelf);
		Play.Seconds(1);
		Assert.Equal(1, Play.Count("FlameSpear(Clone)"));
		Play.Seconds(1);
		// Between 3 and 8 flame spots exist after the spear, and Edward has lost 10 health.
		Assert.InRange(Play.Count("FlameSpot(Clone)"), 3, 8);
		Assert.Equal(90f, Edward.Instance.Health);
		lord.takedamage(30);
		// 30 damage takes SheildPoints from 50 to 20 while Health reads 150. A second 30 exhausts
		// the shield and moves the boss to state 3.
		Assert.Equal((150f, 20f), (lord.Health, lord.SheildPoints));
		lord.takedamage(30);
		Engine.Run();
		Assert.Equal(3, lord.BossState);
		Play.NoException();
	}

	[Fact]
	public void PhaseThreeCastsTeleportsAndDiesCounted()
	{
		GargoyleLord lord = PhaseThree();
		Edward.Instance.transform.position = new Vector3(200, 0, -60);
		Play.Seconds(2.2f);
		// Edward is 60 units south of the boss. Within 2.2 seconds exactly one of the three spell
		// projectiles is out.
		Assert.Equal(1, new[] { "FireBoltProjectileGARGOYLELORD(Clone)", "FireBoltProjectileSeeker(Clone)", "FrostBoltProjectileGarGoyleLord(Clone)" }.Sum(Play.Count));
		Edward.Instance.transform.position = lord.GargoyleStrike.transform.position;
		Vector3 before = lord.transform.position;
		// With Edward on the strike point, the boss holds still for 2.9 seconds and has moved to a
		// corner by 3.1.
		Play.Seconds(2.9f);
		Assert.Equal(before, lord.transform.position);
		Play.Seconds(0.2f);
		// CurrentCorner is 1-based, in the order NE, NW, SW, SE.
		string[] corners = { "NorthEastCorner", "NorthWestCorner", "SouthWestCorner", "SouthEastCorner" };
		Assert.Equal(GameObject.Find(corners[lord.CurrentCorner - 1]).transform.position, lord.transform.position);
		// Starting from 150 health in state 3, 100 damage leaves 50 and 50 more kills the boss.
		// The death counts once on the arena, leaves one GargoyleGaurdSpark, and removes both the
		// boss and BossBar3.
		lord.takedamage(100);
		Assert.Equal(50f, lord.Health);
		lord.takedamage(50);
		Play.Seconds(0.5f);
		Engine.Run();
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("GargoyleGaurdSpark(Clone)"));
		Assert.Null(GameObject.Find("GargoyleLord"));
		Assert.Null(GameObject.Find("BossBar3"));
		Play.NoException();
	}

	[Fact]
	public void FrozenLordShattersAtOnceAndCounts()
	{
		GargoyleLord lord = PhaseThree();
		// While frozen, 150 damage in one hit kills the boss with an IceSparkMedium instead.
		lord.Frozen = true;
		lord.takedamage(150);
		Engine.Run();
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("IceSparkMedium(Clone)"));
		Assert.Null(GameObject.Find("GargoyleLord"));
		Play.NoException();
	}

	[Fact]
	public void SpellsBurnSeekAndSlow()
	{
		Play.Gameplay();
		Edward edward = Edward.Instance;
		// A 4-by-1 hedge stands at z = 20, beyond the first bolt.
		GameObject hedge = Game.Obj("Hedge", new Vector3(0, 0, 20));
		Game.Box(hedge, new Vector3(4, 4, 1));
		// Three bolts are placed 10 north, 10 north and 30 east, and 10 south of Edward at the
		// origin. After 0.6 seconds two have become large flame spots, one is still flying, and
		// Edward has taken 10 damage.
		Play.Spawn("FireBoltProjectileGARGOYLELORD", new Vector3(0, 0, 10));
		Play.Spawn("FireBoltProjectileGARGOYLELORD", new Vector3(30, 0, 10));
		Play.Spawn("FireBoltProjectileGARGOYLELORD", new Vector3(0, 0, -10));
		Play.Seconds(0.6f);
		Assert.Equal(2, Play.Count("FlameSpotLarge(Clone)"));
		Assert.Equal(1, Play.Count("FireBoltProjectileGARGOYLELORD(Clone)"));
		Assert.Equal(90f, edward.Health);
		// All bolts are gone 3.1 seconds after spawning.
		Play.Seconds(2.5f);
		Assert.Equal(0, Play.Count("FireBoltProjectileGARGOYLELORD(Clone)"));

		edward.transform.position = new Vector3(0, 0, 80);
		// Launched from the origin with Edward at z = 80, the seeker stops near z = 22 after 3.1
		// seconds and holds there for 2.8 more. It then disappears, leaving a large flame spot
		// where it stopped.
		Transform seeker = Play.Spawn("FireBoltProjectileSeeker", Vector3.zero).transform;
		Play.Seconds(3.1f);
		Vector3 stop = seeker.position;
		Assert.InRange(stop.z, 22, 23);
		Play.Seconds(2.8f);
		Assert.Equal(stop, seeker.position);
		Play.Seconds(0.2f);
		Assert.Equal(0, Play.Count("FireBoltProjectileSeeker(Clone)"));
		Assert.Equal(stop, GameObject.Find("FlameSpotLarge(Clone)").transform.position);

		// Spawned ten units from Edward, the frost bolt slows him within 0.5 seconds, and the slow
		// has worn off 2 seconds later.
		Play.Spawn("FrostBoltProjectileGarGoyleLord", new Vector3(0, 0, 70));
		Play.Seconds(0.5f);
		Assert.True(edward.Slowed);
		Play.Seconds(2);
		Assert.False(edward.Slowed);
		Play.NoException();
	}

	[Fact]
	public void BossBarsFollowCrystalsShieldAndHealth()
	{
		GargoyleLord lord = Lord();
		Engine.Run();
		// At the start the crystal bar is 50 pixels, while the shield and health bars are full at
		// 200.
		Assert.Equal(50f, Play.Find<GUITexture>("BossBar1").pixelInset.width, 3);
		Assert.Equal(200f, Play.Find<GUITexture>("BossBar2").pixelInset.width, 3);
		Assert.Equal(200f, Play.Find<GUITexture>("BossBar3").pixelInset.width, 3);
		EndPhaseOne(lord);
		// After phase one, 25 damage halves the 50-point shield, so bar 2 is 200 * 25 / 50 = 100.
		// Forcing Health to 75 gives bar 3 100 pixels, and bar 1 is empty.
		lord.takedamage(25);
		lord.Health = 75;
		Engine.Run();
		Assert.Equal(0f, Play.Find<GUITexture>("BossBar1").pixelInset.width, 3);
		Assert.Equal(100f, Play.Find<GUITexture>("BossBar2").pixelInset.width, 1);
		Assert.Equal(100f, Play.Find<GUITexture>("BossBar3").pixelInset.width, 3);
		// Setting EventFinished removes every BossBar object.
		GuiManager.Instance.EventFinished = true;
		Engine.Run();
		Assert.DoesNotContain(Engine.ActiveObjects(), o => o.name.StartsWith("BossBar"));
		Play.NoException();
	}
}
