/*
 * Covers Edward's health cycle in a started level: aphid contact damage with its invincibility
 * window, death, the game-over screen and respawn at the last checkpoint, health and mana pickups
 * and their expiry. It also checks the HUD and health-bar widgets that read these values. Each
 * test builds its own level through Play.Gameplay and fails on any engine exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LifeTests
{
	[Fact]
	public void LethalAphidsHurtOncePerInvincibilityWindow()
	{
		Play.Gameplay();
		Edward edward = Edward.Instance;
		// Two aphids stand at the same spot, but only one 10-point hit lands, because the first
		// hit starts the invincibility window.
		Play.Spawn("Aphid", new Vector3(0, 0, 6));
		Play.Spawn("Aphid", new Vector3(0, 0, 6));
		Play.Seconds(1.5f);
		Assert.Equal(100f, edward.Health);
		Play.Seconds(1);
		Assert.Equal(90f, edward.Health);
		Assert.Equal(1, GuiManager.Instance.HitCount);
		Assert.True(edward.InvincibilityFrame);
		Play.Seconds(1);
		Assert.False(edward.InvincibilityFrame);
		Play.NoException();
	}

	[Fact]
	public void DeathShowsGameOverThenRespawnsAtTheStatueWithItsMana()
	{
		GuiManager g = Play.Gameplay();
		Edward edward = Edward.Instance;
		edward.ManaCrystal = 2;
		edward.transform.position = new Vector3(0, 0, 80);
		// Standing at z = 80 for 1.1 seconds makes the statue the checkpoint. It also stores the
		// two crystals Edward holds at that moment as RespawnCrystals.
		Play.Seconds(1.1f);
		Assert.Same(GameObject.Find("AngelStatue"), g.CurrentCheckpoint);
		Assert.True(GameObject.Find("ActivateLight").activeSelf);
		Assert.Equal(2, g.RespawnCrystals);
		// Crystals are dropped to 0 before death. The respawn check at the end then proves they
		// come back from the checkpoint and not from Edward.
		edward.ManaCrystal = 0;
		edward.transform.position = new Vector3(0, 0, 40);
		Engine.Run(2);
		UniversalSpawnScript arena = Play.Find<UniversalSpawnScript>("Arena");
		Assert.True(arena.EventStarted);
		Assert.Equal(3, Play.Count("Aphid(Clone)"));

		// 150 damage is more than Edward's 100 health.
		edward.TakeDamage(150);
		Engine.Run();
		Assert.True(Play.Shows("label: You Have died"));
		Assert.Equal(1, g.ContinueCount);
		// The game-over state is reached by 3.8 seconds and gameplay returns about 0.3 seconds
		// later. Edward is back at the statue with full health and his stored crystals, the
		// arena's aphids are cleared and its trigger collider is enabled again.
		Play.Seconds(3.8f);
		Assert.Equal(GuiManager.GAME_OVER, g.iMenuState);
		Play.Seconds(0.3f);
		Engine.Run();
		Assert.Equal(GuiManager.MENU_GAMEPLAY, g.iMenuState);
		Assert.Equal((0f, 80f, 100f, 2), (edward.transform.position.x, edward.transform.position.z, edward.Health, edward.ManaCrystal));
		Assert.Equal(0, Play.Count("Aphid(Clone)"));
		Assert.False(arena.EventStarted);
		Assert.True(arena.collider.enabled);
		Assert.Null(GameObject.Find("Gate1"));
		Play.NoException();
	}

	[Fact]
	public void PickupsHealUpToTheMaximumAddManaUnlockMagicAndExpire()
	{
		Play.Gameplay();
		Edward edward = Edward.Instance;
		// A health pickup adds 25: 50 becomes 75, while 90 is capped at 100. Healing leaves
		// HitCount at 0.
		edward.Health = 50;
		Play.Spawn("HealthPickup", edward.transform.position);
		Engine.Run();
		Assert.Equal(75f, edward.Health);
		edward.Health = 90;
		Play.Spawn("HealthPickup", edward.transform.position);
		Engine.Run();
		Assert.Equal(100f, edward.Health);
		Assert.Equal(0, GuiManager.Instance.HitCount);
		Play.Spawn("ManaPickup", edward.transform.position);
		Engine.Run();
		Assert.Equal(1, edward.ManaCrystal);
		Assert.Equal(0, Play.Count("HealthPickup(Clone)") + Play.Count("ManaPickup(Clone)"));
		// x = 15 is where magic unlocks.
		edward.transform.position = new Vector3(15, 0, 0);
		Engine.Run();
		Assert.True(edward.MagicUnlocked);

		// The mana prefab carries a HealthPickup component, so its lifetime can be cut to 1
		// second. The health pickup, left at its default lifetime, outlasts the 1.1-second wait.
		Play.Spawn("ManaPickup", new Vector3(50, 0, 0)).GetComponent<HealthPickup>().LifeTimeThreshold = 1;
		Play.Spawn("HealthPickup", new Vector3(-50, 0, 0));
		Play.Seconds(1.1f);
		Assert.Equal(0, Play.Count("ManaPickup(Clone)"));
		Assert.Equal(1, Play.Count("HealthPickup(Clone)"));
		// After a lethal hit, the remaining pickup is gone within 0.1 seconds.
		edward.TakeDamage(200);
		Play.Seconds(0.1f);
		Assert.Equal(0, Play.Count("HealthPickup(Clone)"));
		Play.NoException();
	}

	[Fact]
	public void HudBarAndCrystalIconsFollowEdward()
	{
		Play.Gameplay();
		Edward.Instance.Health = 30;
		Edward.Instance.ManaCrystal = 2;
		Engine.Run();
		// 30 health yields a 60-pixel bar, and two crystals enable exactly the first two icons.
		Assert.Equal(60f, Play.Find<GUITexture>("HealthBar").pixelInset.width, 3);
		Assert.True(Play.Find<GUITexture>("ManaCrystal1").enabled);
		Assert.True(Play.Find<GUITexture>("ManaCrystal2").enabled);
		Assert.False(Play.Find<GUITexture>("ManaCrystal3").enabled);
		Play.NoException();
	}

	[Fact]
	public void HealthBoxesReadNowOverMaxAndTheFloatingBarDrawsOnlyInGameplay()
	{
		Play.Gameplay();
		Player_Health_bar player = Game.Obj("PlayerBar", Vector3.zero).AddComponent<Player_Health_bar>();
		Boss_Health_bar boss = Game.Obj("BossBar", Vector3.zero).AddComponent<Boss_Health_bar>();
		GuiFloatingHealthBar floating = Game.Obj("Floating", new Vector3(0, 0, 5)).AddComponent<GuiFloatingHealthBar>();
		floating.Hp = 30;
		floating.HpMax = 150;
		Engine.Run();
		// Player bar: 100 - 30 = 70, so HealthBarLength is 512 * 0.7 = 358.4. The charge drops by
		// more than its maximum and reads 0/100 with zero length. Boss bar: 250 - 125 = 125,
		// giving a length of 256, half of 512.
		player.AdjustCurrentHealth(-30);
		player.AdjustCurrentCharge(-150);
		boss.takedamage(125);
		Engine.Run();
		Assert.True(Play.Shows("box: 70/100"));
		Assert.True(Play.Shows("box: 0/100"));
		Assert.True(Play.Shows("box: 125/250"));
		Assert.Equal(512 * 0.7f, player.HealthBarLength, 3);
		Assert.Equal(0f, player.ChargeBarLength);
		Assert.Equal(256f, boss.HealthBarLength, 3);
		// Gameplay shows two texture entries, and one fewer once P pauses.
		Assert.Equal(2, Engine.Gui.Count(e => e.StartsWith("texture")));
		Play.Press(KeyCode.P);
		Assert.Equal(1, Engine.Gui.Count(e => e.StartsWith("texture")));
		Play.NoException();
	}
}
