using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// A treant on the arena at x 200, with the rally point 30 ahead, three acorn spawns and Edward
	/// 50 ahead.
	/// </summary>
	static Treant TreantArea(string difficulty)
	{
		Play.Gameplay(difficulty);
		Vector3 at = new Vector3(200, 0, 0);
		Play.Arena(at);
		GameObject area = Game.Obj("StonePlatform", at + new Vector3(0, 0, -90));
		area.AddComponent<AudioSource>();
		area.AddComponent<StonePlatformEvent>();
		Play.Walls(at, "VineWall", "VineWallB", "VineWallC");
		Game.Obj("TreantRally", at + new Vector3(0, 0, 30));
		for (int i = 1; i <= 3; i++) Game.Obj("AcornSpawn" + i, Vector3.zero).AddComponent<AcornScript>();
		Edward.Instance.transform.position = at + new Vector3(0, 0, 50);
		Treant t = Play.Spawn("Treant", at).GetComponent<Treant>();
		Engine.Run();
		return t;
	}

	[Fact]
	public void TreantWalksToTheRallyWindsUpAndSendsItsLeafStorm()
	{
		Treant treant = TreantArea("Paladin Button");
		Assert.Equal(4, treant.LeafCountMax);
		Assert.Equal(2f, treant.WindupThreshold);
		// A frost bolt 3 units in front freezes the treant; it has thawed 5 s later.
		Play.Spawn("FrostBoltProjectile", treant.transform.position + new Vector3(0, 0, -3));
		Engine.Run(5);
		Assert.True(treant.IceParticle.activeSelf);
		Play.Seconds(5);
		Assert.False(treant.Frozen);
		Play.Seconds(1.5f);
		// The treant walks to the rally and stops 7.7 to 8 units from it.
		Assert.True(treant.onRally);
		Assert.InRange(Vector3.Distance(treant.transform.position, GameObject.Find("TreantRally").transform.position), 7.7f, 8f);
		// Forcing the choice: shuffle value 7 gives the leaf storm here, 3 the acorn storm in the
		// next test.
		treant.AttackChoice = true;
		treant.AttackShuffleAssign = 7;
		while (!treant.attacking) Engine.Run();
		// A 2-second windup leaves 24 to 26 windup effects.
		Assert.InRange(Play.Count("TreantWindup(Clone)"), 24, 26);
		Play.Seconds(1);
		Transform leaf = GameObject.Find("Leaf(Clone)").transform;
		Vector3 from = leaf.position;
		Engine.Run();
		// A leaf moves 0.4 units a frame.
		Assert.Equal(0.4f, Vector3.Distance(from, leaf.position), 3);
		Play.Seconds(3.2f);
		Assert.False(treant.attacking);
		Play.Seconds(2);
		// Four leaves at 20 each: 100 - 80 leaves Edward at 20 health.
		Assert.Equal(4 * 20, 100 - Edward.Instance.Health);
		Assert.Equal(0, Play.Count("Leaf(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void TreantAcornStormHurtsOnTouchAndLeftAcornsGoAfterTheirTime()
	{
		Treant treant = TreantArea("SquireButton");
		treant.AttackChoice = true;
		treant.AttackShuffleAssign = 3;
		while (Play.Count("Acorn(Clone)") < 3) Engine.Run();
		GameObject[] acorns = Engine.ActiveObjects().Where(o => o.name == "Acorn(Clone)").ToArray();
		Vector3 at = acorns[0].transform.position;
		// Acorns land between -175 and -100 on x and z, far from the arena at x 200.
		Assert.InRange(at.x, -175, -100);
		Assert.InRange(at.z, -175, -100);
		Edward.Instance.transform.position = at;
		Engine.Run();
		// Touching an acorn costs 5 health and makes one explosion.
		Assert.Equal(95f, Edward.Instance.Health);
		Assert.Equal(1, Play.Count("AcornExplosion(Clone)"));
		Edward.Instance.transform.position = new Vector3(200, 0, 50);
		// Acorns last 10 s: two untouched ones remain at 9.8 s and none at 10 s.
		Play.Seconds(9.8f);
		Assert.Equal(2, Engine.ActiveObjects().Intersect(acorns).Count());
		Play.Seconds(0.2f);
		Assert.Empty(Engine.ActiveObjects().Intersect(acorns));
		Play.NoException();
	}

	[Fact]
	public void TreantShowsItsHealthBarSparksWhenHitAndDiesOpeningTheLastWall()
	{
		Treant treant = TreantArea("KinghtButton");
		Engine.Run();
		// The health bar draws two textures with no name.
		Assert.Equal(2, Engine.Gui.Count(e => e == "texture: "));
		// 100 damage only sparks; 150 more, 250 in all, kills the treant and opens VineWallC.
		treant.takedamage(100);
		Assert.Equal(1, Play.Count("BulbHitSpark(Clone)"));
		treant.takedamage(150);
		Engine.Run(2);
		Assert.Equal(0, Play.Count("Treant(Clone)"));
		Assert.Equal(1, Play.Count("BossDeath(Clone)"));
		Assert.False(GameObject.Find("VineWallC").GetComponent<BoxCollider>().enabled);
		Play.NoException();
	}

	[Fact]
	public void SlayerClosesInWindsUpThenSpinsItsAxe()
	{
		Play.Gameplay();
		Play.Arena(new Vector3(200, 0, 0));
		Edward.Instance.transform.position = new Vector3(200, 0, 0);
		GargoyleSlayer slayer = Play.Spawn("GargoyleSlayer", new Vector3(200, 0, -20)).GetComponent<GargoyleSlayer>();
		Engine.Run(2);
		// The slayer winds up for 1 s once it is 7.5 to 8.5 units from Edward.
		Assert.Equal(1f, slayer.WindupThreshold);
		Play.Seconds(1);
		Assert.True(slayer.attacking);
		Assert.InRange(Vector3.Distance(slayer.transform.position, Edward.Instance.transform.position), 7.5f, 8.5f);
		Assert.False(slayer.BattleAxe.activeSelf);
		Assert.True(Play.Count("AphidWindup(Clone)") > 10);
		// The axe shows one second into the attack.
		Play.Seconds(1);
		Assert.True(slayer.BattleAxe.activeSelf);
		// The spinning axe costs Edward 10 health.
		Play.Seconds(1.5f);
		Assert.Equal(90f, Edward.Instance.Health);
		// The axe hides after another 0.6 s and the windup starts again below 1.
		Play.Seconds(0.6f);
		Assert.False(slayer.BattleAxe.activeSelf);
		Assert.True(slayer.Windup < 1);
		Play.NoException();
	}

	[Fact]
	public void SlayerLethalTouchHurtsAndItsDeathCounts()
	{
		Play.Gameplay();
		UniversalSpawnScript arena = Play.Arena(new Vector3(200, 0, 0));
		Edward.Instance.transform.position = new Vector3(200, 0, 0);
		GargoyleSlayer[] slayers = { Play.Spawn("GargoyleSlayer", new Vector3(200, 0, 30)).GetComponent<GargoyleSlayer>(),
			Play.Spawn("GargoyleSlayer", new Vector3(230, 0, 30)).GetComponent<GargoyleSlayer>() };
		Engine.Run();
		// A lethal slayer touching Edward costs 10 health.
		slayers[0].Lethal = true;
		slayers[0].transform.position = new Vector3(200, 0, 1);
		Engine.Run();
		Assert.Equal(90f, Edward.Instance.Health);
		slayers[0].takedamage(30);
		Assert.True(slayers[0].bDying);
		// A killed slayer counts after 0.5 s and one more frame.
		Play.Seconds(0.5f);
		Engine.Run();
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("GargoyleSpark(Clone)"));
		// A frozen slayer shatters at once with a medium ice spark.
		slayers[1].Frozen = true;
		slayers[1].takedamage(30);
		Engine.Run();
		Assert.Equal(2, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("IceSparkMedium(Clone)"));
		Assert.Equal(0, Play.Count("GargoyleSlayer(Clone)"));
		Play.NoException();
	}

	/// <summary>
	/// Edward enters the arena before the guard spawns 40 units ahead of its centre.
	/// </summary>
	static GargoyleGaurd Guard(UniversalSpawnScript arena)
	{
		Edward.Instance.transform.position = arena.transform.position;
		Engine.Run();
		return Play.Spawn("Gargoyle Gaurd", arena.transform.position + new Vector3(0, 0, 40)).GetComponent<GargoyleGaurd>();
	}

	[Fact]
	public void GuardStepsThenTurnsAndATurnChangerRetunesIt()
	{
		Play.Gameplay();
		GargoyleGaurd guard = Guard(Play.Arena(new Vector3(200, 0, 0)));
		Transform t = guard.transform;
		Vector3 start = t.position;
		// The guard stands for 1 s, then steps 15 units in the next second.
		Play.Seconds(1);
		Assert.Equal(start, t.position);
		Play.Seconds(1);
		Assert.Equal(15f, t.position.z - start.z, 1);
		Assert.Equal("GargoyleGaurdMovement", guard.audio.clip.name);
		// After two steps it turns to about 270 degrees and its step count goes back to 0.
		Play.Seconds(2.1f);
		Assert.Equal(2, guard.MoveCount);
		Play.Seconds(2);
		Assert.InRange(t.rotation.eulerAngles.y, 268, 272);
		Assert.Equal(0, guard.MoveCount);

		// The zone lies 10 units ahead along the guard's facing, so its next step enters it.
		GameObject zone = Game.Obj("TurnZone", t.position + t.rotation * new Vector3(0, 0, 10));
		Game.Box(zone, new Vector3(4, 4, 4), true);
		TurnChanger changer = zone.AddComponent<TurnChanger>();
		changer.MoveCountChange = 1;
		changer.ClockWiseChange = true;
		changer.DoesTurnChange = true;
		changer.FlipTurnChange = true;
		changer.DoesChangeStayTime = true;
		changer.StayTimeThresholdChange = 0.5f;
		Play.Seconds(2);
		// Entering the zone copies the changer's four settings onto the guard.
		Assert.Equal((1, true, true, 0.5f), (guard.MoveCountRequired, guard.ClockWise, guard.FlipTurn, guard.StayTimeThreshold));
		Play.Seconds(4.2f);
		// With the flipped clockwise turn, the next turn ends near 90 degrees.
		Assert.InRange(t.rotation.eulerAngles.y, 88, 92);
		Play.NoException();
	}

	[Fact]
	public void GuardBackFreezesAndKillsItsGuard()
	{
		Play.Gameplay();
		UniversalSpawnScript arena = Play.Arena(new Vector3(200, 0, 0));
		GargoyleGaurd guard = Guard(arena);
		GargoyleGaurd still = Guard(arena);
		// A static guard dies from its back too, but its death is not counted in the arena.
		still.isStatic = true;
		Engine.Run();
		GargoyleBack back = guard.GetComponentInChildren<GargoyleBack>();
		// Freezing the back freezes the guard for freezetime, 1 s here.
		back.Frozen = true;
		back.freezetime = 1;
		Engine.Run(2);
		Assert.True(guard.Frozen);
		Play.Seconds(1);
		Assert.False(guard.Frozen);
		back.takedamage(30);
		Engine.Run();
		Assert.True(guard.isDying);
		Assert.Equal(1, Play.Count("OrbHitSpark(Clone)"));
		Play.Seconds(1);
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(1, Play.Count("GargoyleGaurdSpark(Clone)"));
		still.GetComponentInChildren<GargoyleBack>().takedamage(30);
		Play.Seconds(1.1f);
		Assert.Equal(1, arena.EnemiesKilled);
		Assert.Equal(0, Play.Count("Gargoyle Gaurd(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void KillGargoyleMutesTheGuardWhenEdwardEnters()
	{
		Play.Gameplay();
		GargoyleGaurd guard = Guard(Play.Arena(new Vector3(200, 0, 0)));
		GameObject zone = Game.Obj("Mute", new Vector3(0, 0, -20));
		Game.Box(zone, new Vector3(4, 4, 4), true);
		zone.AddComponent<KillGargoyle>();
		// Entering the zone at z -20 mutes the guard's sound.
		Play.Seconds(2);
		Assert.True(guard.audio.volume > 0);
		Edward.Instance.transform.position = new Vector3(0, 0, -20);
		Engine.Run(2);
		Assert.True(guard.Muted);
		Assert.Equal(0f, guard.audio.volume);
		Play.NoException();
	}

	[Fact]
	public void FlamesBurnOncePerWindowThreeTouchesKillAndFrostPutsThemOut()
	{
		Play.Gameplay();
		Edward edward = Edward.Instance;
		GargoyleFlame flame = Game.Weapon("Flame", Game.Obj("Wielder", new Vector3(100, 0, 0)), Vector3.zero, new Vector3(2, 2, 2)).GetComponent<GargoyleFlame>();
		flame.Weilder.AddComponent<Rigidbody>();
		flame.Weilder.AddComponent<Enemy>();
		Engine.Run();
		// Each of two separate touches burns once for 5, leaving 90.
		for (int i = 0; i < 2; i++)
		{
			edward.transform.position = new Vector3(100, 0, 0);
			Engine.Run();
			edward.transform.position = Vector3.zero;
			Engine.Run();
		}
		Assert.Equal(90f, edward.Health);
		// The third touch kills Edward.
		edward.transform.position = new Vector3(100, 0, 0);
		Engine.Run();
		Assert.True(edward.IsDead);
		Play.Seconds(5.2f);

		GameObject spot = Play.Spawn("FlameSpot", new Vector3(0, 0, 10));
		Engine.Run();
		// Touching a small flame spot costs 10 health.
		edward.transform.position = new Vector3(0, 0, 10);
		Engine.Run();
		Assert.Equal(90f, edward.Health);
		Play.Spawn("FlameSpotLarge", new Vector3(0, 0, 20));
		Play.Spawn("FlameSpotLarge", new Vector3(-4, 0, 24));
		edward.transform.position = new Vector3(0, 0, 16);
		// With one mana crystal and magic unlocked, X puts out one large flame within 0.5 s.
		edward.ManaCrystal = 1;
		edward.MagicUnlocked = true;
		Engine.Run(2);
		Play.Press(KeyCode.X);
		Play.Seconds(0.5f);
		Assert.Equal(1, Play.Count("FlameSpotLarge(Clone)"));
		Play.Seconds(1);
		Assert.Equal(0, Play.Count("FlameSpot(Clone)"));
		// Once Edward takes 100 damage, the large flame left is gone within 0.1 s.
		edward.TakeDamage(100);
		Play.Seconds(0.1f);
		Assert.Equal(0, Play.Count("FlameSpotLarge(Clone)"));
		Play.NoException();
	}
}
