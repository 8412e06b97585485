/*
 * Checks small reusable behaviours in a started level: a RotateScript and a CheckpointGlow placed
 * away from Edward, an effect prefab's sound and lifetime, and three dancing swords that follow
 * the movement keys and each other. It also checks that a Weapon_Damage object is removed only by
 * an enemy. Sword builds each test object with a 1-unit box and a Rigidbody.
 */
using UnityEngine;
using Xunit;

public class PartsTests
{
	[Fact]
	public void RotateSpinsEachFrameAndTheGlowPulsesBetween0And60()
	{
		Play.Gameplay();
		RotateScript spin = Game.Obj("Spinner", new Vector3(50, 0, 0)).AddComponent<RotateScript>();
		spin.SpinSpeed2 = 5;
		GameObject glow = Game.Obj("Glow", new Vector3(50, 0, 0));
		Light light = glow.AddComponent<Light>();
		glow.AddComponent<CheckpointGlow>();
		Engine.Run(2);
		// SpinSpeed2 5 over two frames gives 10 degrees of yaw.
		Assert.Equal(10f, spin.transform.rotation.eulerAngles.y, 2);
		float low = 100, high = -100;
		// Sampling the light's range over 600 frames finds its extremes, about 0 and 60.
		for (int i = 0; i < 600; i++)
		{
			Engine.Run();
			low = System.Math.Min(low, light.range);
			high = System.Math.Max(high, light.range);
		}
		Assert.InRange(high, 59.5f, 60.5f);
		Assert.InRange(low, -0.5f, 0.5f);
		Play.NoException();
	}

	[Fact]
	public void EffectPlaysItsSoundOnceAndGoesAfterTwoSeconds()
	{
		Play.Gameplay();
		AudioSource sound = Play.Spawn("HitSpark", Vector3.zero).GetComponent<AudioSource>();
		Play.Seconds(1);
		// The sound plays once within the first second and is not replayed. The effect lasts past
		// 1.9 seconds and is gone by 2.1.
		Assert.Equal(1, sound.plays);
		Play.Seconds(0.9f);
		Assert.Equal(1, Play.Count("HitSpark(Clone)"));
		Play.Seconds(0.2f);
		Assert.Equal(0, Play.Count("HitSpark(Clone)"));
		Assert.Equal(1, sound.plays);
		Play.NoException();
	}

	static GameObject Sword(string name, Vector3 at)
	{
		GameObject g = Game.Obj(name, at);
		Game.Box(g, new Vector3(1, 1, 1));
		g.AddComponent<Rigidbody>();
		return g;
	}

	[Fact]
	public void DancingSwordsMoveFollowAndHitEnemies()
	{
		Play.Gameplay();
		Transform lead = Sword("Dancing_swords", new Vector3(100, 0, 0)).AddComponent<Dancing_Swords>().transform;
		Transform second = Sword("Dancing_swordsB", new Vector3(100, 0, -20)).AddComponent<Dancing_Swords2>().transform;
		Transform third = Sword("Dancing_swordsC", new Vector3(100, 0, -40)).AddComponent<Dancing_Swords3>().transform;
		Engine.Run();
		Play.Hold(KeyCode.W, 10);
		// Ten frames of W move the lead sword 10 units in z, 1 per frame, and five frames of D
		// move it 5 in x.
		Assert.Equal(10f, lead.position.z, 3);
		Assert.Equal(90f, lead.rotation.eulerAngles.y + 90, 2);
		Play.Hold(KeyCode.D, 5);
		Assert.Equal(105f, lead.position.x, 3);
		Engine.Run(40);
		// After 40 more frames, each follower trails the one ahead by 7 to 8 units.
		Assert.InRange(Vector3.Distance(lead.position, second.position), 7, 8);
		Assert.InRange(Vector3.Distance(second.position, third.position), 7, 8);

		Aphid aphid = Play.Spawn("Aphid", lead.position + new Vector3(0, 0, 30)).GetComponent<Aphid>();
		Engine.Run();
		// Fixed health and a long StasisTime keep the hits countable: the swords, driven 50 frames
		// through the aphid, take 30 health.
		aphid.Health = 100;
		aphid.StasisTime = 100;
		Play.Hold(KeyCode.W, 50);
		Engine.Run(20);
		Assert.Equal(70f, aphid.Health);
		Play.NoException();
	}

	[Fact]
	public void WeaponIsRemovedWhenItHitsAnEnemyOnly()
	{
		Play.Gameplay();
		GameObject weapon = Sword("Weapon", new Vector3(100, 0, 0));
		weapon.AddComponent<Weapon_Damage>();
		// A plain collider at the weapon's spot does not remove it, but an aphid half a unit away
		// does.
		Game.Obj("Post", new Vector3(100, 0, 0)).AddComponent<BoxCollider>();
		Engine.Run(2);
		Assert.Equal(1, Play.Count("Weapon"));
		Play.Spawn("Aphid", new Vector3(100, 0, 0.5f));
		Engine.Run(2);
		Assert.Equal(0, Play.Count("Weapon"));
		Play.NoException();
	}
}
