/*
 * Plays the hero through a freshly started level for each scenario and checks the numbers the game
 * exposes: difficulty settings copied into GuiManager and into aphids spawned afterwards, the
 * clock and score, Edward's walking speed, facing and camera offset, freezes during pause and
 * attack cooldown, the sword's hit window, and the frost bolt's unlock, crystal cost and freeze.
 * Each test ends with Play.NoException, so any exception the engine records during the run fails
 * it.
 */
using UnityEngine;
using Xunit;

public class HeroTests
{
	[Fact]
	public void EachDifficultyWritesItsWholeSetAndNewAphidsReadIt()
	{
		// One row per difficulty button. The first five values are compared with GuiManager in one
		// tuple and the rest in a second. Windup and damage are checked again on a newly spawned
		// aphid.
		var sets = new (string button, int rating, float bulb, int damage, float windup, float leafSpeed, int leaves, int leafDamage, float acorn, float treant)[] {
			("SquireButton", 1, 8, 5, 2, 0.2f, 2, 5, 10, 3),
			("KinghtButton", 2, 6, 10, 1, 0.3f, 3, 10, 15, 2.5f),
			("Paladin Button", 3, 5, 20, 0.5f, 0.4f, 4, 20, 25, 2),
			("BattleSaint", 4, 4, 34, 0.15f, 0.5f, 5, 34, 40, 1.5f) };
		foreach (var s in sets)
		{
			// Play.Gameplay calls Game.Start before clicking Start and this row's button, so each
			// row goes through the menus again.
			GuiManager g = Play.Gameplay(s.button);
			Assert.Equal((s.rating, s.bulb, s.damage, s.windup, s.leafSpeed), (g.DifficultyRating, g.BulbSpawnThreshold, g.AphidDamageAlter, g.AphidWindupThreshold, g.LeafSpeed));
			Assert.Equal((s.leaves, s.leafDamage, s.acorn, s.treant), (g.LeafCountMaxAlter, g.LeafDamageAlter, g.AcornLifeTime, g.TreantWindupThreshold));
			// Spawned only after the difficulty is chosen and then run for one frame, so its
			// windup and damage must match this row.
			Aphid aphid = Play.Spawn("Aphid", new Vector3(30, 0, 30)).GetComponent<Aphid>();
			Engine.Run();
			Assert.Equal(s.windup, aphid.WindupThreshold);
			Assert.Equal(s.damage, aphid.AphidDamage);
		}
		Play.NoException();
	}

	[Fact]
	public void ClockRollsSecondsIntoMinutesAndScoreFollowsItsFormula()
	{
		GuiManager g = Play.Gameplay();
		Play.Seconds(30);
		// Seconds rounds 30 / Time.deltaTime to whole frames, so the clock is allowed one second
		// of slack.
		Assert.InRange(g.GameTimeSeconds, 29, 30);
		Play.Seconds(31);
		Assert.Equal(1, g.GameTimeMinutes);
		Assert.InRange(g.GameTimeSeconds, 0, 1);
		for (int i = 0; i < 12; i++) Edward.Instance.TakeDamage(1);
		Engine.Run();
		// After about 61 seconds and twelve one-point hits, the expected score is (2500 - 100 -
		// 120) * 2 = 4560.
		Assert.Equal((2500 - 100 - 120) * 2, g.TotalScore);
		Play.NoException();
	}

	[Fact]
	public void EdwardWalksFacesHisWayAndTheCameraFollows()
	{
		Play.Gameplay();
		Transform edward = Edward.Instance.transform;
		var keys = new (KeyCode key, float x, float z)[] { (KeyCode.W, 0, 1), (KeyCode.S, 0, -1), (KeyCode.A, -1, 0), (KeyCode.D, 1, 0),
			(KeyCode.UpArrow, 0, 1), (KeyCode.DownArrow, 0, -1), (KeyCode.LeftArrow, -1, 0), (KeyCode.RightArrow, 1, 0) };
		foreach (var k in keys)
		{
			Vector3 from = edward.position;
			Play.Hold(k.key, 10);
			// Average movement per frame over the ten held frames. A single key gives 0.6 along
			// its axis and none across it.
			Vector3 step = (edward.position - from) / 10;
			Assert.Equal(0.6f * k.x, step.x, 3);
			Assert.Equal(0.6f * k.z, step.z, 3);
			Vector3 facing = edward.rotation * new Vector3(0, 0, 1);
			Assert.Equal(k.x, facing.x, 3);
			Assert.Equal(k.z, facing.z, 3);
		}
		Vector3 start = edward.position;
		Engine.KeyDown(KeyCode.W);
		Play.Hold(KeyCode.D, 10);
		Engine.KeyUp(KeyCode.W);
		// Holding W and D together for ten frames moves Edward 4.2 on each axis. That is 0.42 per
		// frame per axis rather than 0.6.
		Assert.Equal(4.2f, edward.position.x - start.x, 3);
		Assert.Equal(4.2f, edward.position.z - start.z, 3);
		Engine.Run();
		Vector3 camera = Camera.main.transform.position;
		// One further frame lets the camera sit 40 above Edward and 20 behind him in z.
		Assert.Equal(edward.position.y + 40, camera.y, 3);
		Assert.Equal(edward.position.z - 20, camera.z, 3);

		Edward.Instance.Slowed = true;
		Edward.Instance.SlowTimeThreshold = 5;
		start = edward.position;
		Play.Hold(KeyCode.W, 10);
		// While slowed, ten frames of W cover 3 units, which is 0.3 per frame or half the normal
		// step, and the hero light turns blue.
		Assert.Equal(3f, edward.position.z - start.z, 3);
		Assert.Equal(Color.blue, Edward.Instance.HeroLight.light.color);
		Play.NoException();
	}

	[Fact]
	public void NothingMovesWhilePausedOrDuringTheAttackCooldown()
	{
		Play.Gameplay();
		Transform edward = Edward.Instance.transform;
		Play.Press(KeyCode.Return);
		Assert.Equal(GuiManager.MENU_PAUSE, GuiManager.Instance.iMenuState);
		Play.Hold(KeyCode.W, 10);
		// Edward starts at z = 0, so any step taken while paused would show up here.
		Assert.Equal(0f, edward.position.z);
		Play.Click("Resume");
		Engine.Run();
		Play.Press(KeyCode.Z);
		// Captured after the Z press, so the first twenty held frames fall inside the attack
		// cooldown. The next twenty must carry Edward more than 6 units.
		Vector3 start = edward.position;
		Play.Hold(KeyCode.W, 20);
		Assert.Equal(start.z, edward.position.z);
		Play.Hold(KeyCode.W, 20);
		Assert.True(edward.position.z > start.z + 6);
		Play.NoException();
	}

	[Fact]
	public void SwordShowsItsHitboxAndHitsOnceInItsCooldown()
	{
		Play.Gameplay();
		Aphid aphid = Play.Spawn("Aphid", new Vector3(0, 0, 3)).GetComponent<Aphid>();
		Engine.Run();
		// A known health makes the 10-point sword hit exact: 30 drops to 20, then to 10 on the
		// second attack.
		aphid.Health = 30;
		Engine.KeyDown(KeyCode.Space);
		Engine.Run();
		Engine.KeyUp(KeyCode.Space);
		AudioSource audio = Edward.Instance.audio;
		Assert.Equal("EdwardAttack", audio.clip.name);
		Assert.True(audio.isPlaying);
		SwordHideShow sword = Play.Find<SwordHideShow>("Sword");
		Assert.True(sword.renderer.enabled);
		Assert.True(sword.SwordHitbox.activeSelf);
		Engine.Run();
		Assert.Equal(20f, aphid.Health);
		// Leaving the sword's reach and coming back within the same swing must not land a second
		// hit.
		aphid.transform.position = new Vector3(0, 0, 20);
		Engine.Run();
		aphid.transform.position = new Vector3(0, 0, 3);
		Engine.Run();
		Assert.Equal(20f, aphid.Health);
		Play.Seconds(0.7f);
		Assert.False(sword.renderer.enabled);
		Assert.False(sword.SwordHitbox.activeSelf);
		Play.Press(KeyCode.Z);
		Assert.Equal(10f, aphid.Health);
		Play.NoException();
	}

	[Fact]
	public void FrostBoltNeedsMagicAndACrystalThenFreezesTheAphidItReaches()
	{
		Play.Gameplay();
		Edward edward = Edward.Instance;
		Play.Press(KeyCode.X);
		Assert.Equal(0, Play.Count("FrostBoltProjectile(Clone)"));
		// Twenty-five frames at 0.6 per frame carry Edward to x = 15, the same spot where the
		// pickup test unlocks magic.
		Play.Hold(KeyCode.D, 25);
		Assert.True(edward.MagicUnlocked);
		Assert.Equal(0, Play.Count("MagicPickup"));
		Play.Spawn("ManaPickup", edward.transform.position);
		Engine.Run();
		Assert.Equal(1, edward.ManaCrystal);

		// Placed 12 units along +x, the way Edward faces after walking right, so the bolt reaches
		// it within 0.3 seconds.
		Aphid aphid = Play.Spawn("Aphid", edward.transform.position + new Vector3(12, 0, 0)).GetComponent<Aphid>();
		Engine.Run();
		Play.Press(KeyCode.X);
		Assert.Equal(0, edward.ManaCrystal);
		Assert.True(edward.FrostBolt.activeSelf);
		Play.Seconds(0.3f);
		Assert.True(aphid.Frozen);
		Play.Seconds(2);
		Assert.True(GameObject.Find("IceLight1") != null);
		// The freeze holds the aphid in place for the next two seconds. It clears within 1.5 more,
		// after which the aphid moves again.
		Vector3 at = aphid.transform.position;
		Play.Seconds(2);
		Assert.Equal(at, aphid.transform.position);
		Play.Seconds(1.5f);
		Assert.False(aphid.Frozen);
		Play.Seconds(0.5f);
		Assert.NotEqual(at, aphid.transform.position);
		Play.NoException();
	}
}
