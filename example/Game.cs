// The engine's part for the scripts: lays out level 0 and makes the prefabs that Resources.Load
// names, since the Unity scenes and assets are not here. Models, pictures and sounds are blank
// placeholders. Tests lay out their own areas from these same prefabs and helpers.
using UnityEngine;

public static class Game
{
	/// <summary>Clears the engine, registers level 0 and builds it.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.RegisterLevel(0, BuildLevel0);
		Engine.LoadLevel(0);
	}

	/// <summary>A new object; with a parent, the position is taken from the parent's.</summary>
	public static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		return g;
	}

	public static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static AudioClip Clip(string name) { return new AudioClip(name); }

	static Texture2D Picture(string name)
	{
		Texture2D t = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		t.name = name;
		return t;
	}

	/// <summary>A body with a box, a rigidbody and a sound source, as the creatures and projectiles have.</summary>
	static GameObject Body(string name, string tag = "Untagged", bool trigger = false, float size = 2)
	{
		GameObject g = Obj(name, Vector3.zero);
		g.tag = tag;
		Box(g, new Vector3(size, size, size), trigger);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>Hands an enemy its ice children, which show while it is frozen.</summary>
	static void Ice(Enemy e)
	{
		e.DoesFreeze = true;
		e.IceLight1 = Inactive(Obj("IceLight1", Vector3.zero, e.gameObject));
		e.IceLight1.AddComponent<Light>();
		e.IceLight2 = Inactive(Obj("IceLight2", Vector3.zero, e.gameObject));
		e.IceLight2.AddComponent<Light>();
		e.IceParticle = Inactive(Obj("IceParticle", Vector3.zero, e.gameObject));
	}

	static GameObject Ahead(string name, GameObject parent, float distance)
	{
		return Obj(name, new Vector3(0, 0, distance), parent);
	}

	static void Prefab(GameObject g) { Engine.RegisterPrefab(g.name, g); }

	static GameObject Effect(string name)
	{
		GameObject g = Obj(name, Vector3.zero);
		g.AddComponent<AudioSource>().clip = Clip(name);
		g.AddComponent<DestroyAfterTime>();
		Prefab(g);
		return g;
	}

	static GameObject Pickup(string name, bool mass, bool health)
	{
		GameObject g = Obj(name, Vector3.zero);
		Box(g, new Vector3(2, 2, 2), true);
		HealthPickup p = g.AddComponent<HealthPickup>();
		p.IsMassPickup = mass;
		p.IsHealth = health;
		p.HealthPickupAmount = 25;
		p.LifeTimeThreshold = 60;
		p.PickupSound = Clip("Pickup");
		return g;
	}

	static GameObject Projectile(string name, int type)
	{
		GameObject g = Body(name, "Untagged", true, 1);
		g.GetComponent<Rigidbody>().isKinematic = true;
		FireBoltProjectile f = g.AddComponent<FireBoltProjectile>();
		f.ProjectileType = type;
		f.Lure = Ahead("Lure", g, 5);
		return g;
	}

	/// <summary>A weapon that burns what it touches for its wielder, as a gargoyle's flame does.</summary>
	public static GameObject Weapon(string name, GameObject wielder, Vector3 position, Vector3 size)
	{
		GameObject g = Obj(name, position, wielder);
		Box(g, size);
		g.AddComponent<GargoyleFlame>().Weilder = wielder;
		return g;
	}

	static GameObject Flame(string name, int type)
	{
		GameObject g = Obj(name, Vector3.zero);
		Box(g, new Vector3(2, 2, 2), true);
		g.AddComponent<AudioSource>();
		GargoyleFlame f = g.AddComponent<GargoyleFlame>();
		f.ObjectType = type;
		f.LifeTimeLimited = true;
		return g;
	}

	/// <summary>Every prefab that Resources.Load names, and the creatures and rewards that arenas hand out.</summary>
	static void BuildPrefabs()
	{
		foreach (string effect in new[] { "AphidSpawn", "AphidWindup", "AphidAssault", "AphidSpark", "HitSpark", "IceSparkSmall",
			"IceSparkMedium", "BulbSpark", "BulbHitSpark", "GargoyleSpark", "GargoyleHitSpark", "GargoyleGaurdSpark", "OrbHitSpark",
			"OrbHitSpark2", "BarrierDestruction", "BossDeath", "TreantWindup", "GateDisable", "AcornExplosion", "FireBurst" })
			Effect(effect);

		// The motes a feeding orb puffs, which drift to the Gargoyle Lord and touch it.
		GameObject motes = Effect("GreenParticles");
		Box(motes, new Vector3(1, 1, 1));
		motes.AddComponent<Rigidbody>();
		motes.AddComponent<FeedBarrier>().mySpeed = 0.2f;

		GameObject aphid = Body("Aphid", "Enemy");
		Aphid a = aphid.AddComponent<Aphid>();
		a.AphidStrike = Ahead("AphidStrike", aphid, 4);
		a.AphidAttack = Clip("AphidAttack");
		a.AphidWindup = Clip("AphidWindup");
		Ice(a);
		Prefab(aphid);

		GameObject bulb = Body("Bulb", "Enemy");
		Bulb b = bulb.AddComponent<Bulb>();
		b.BulbSpawnPoint = Ahead("BulbSpawnPoint", bulb, 3);
		b.Spout = Obj("Spout", Vector3.up, bulb);
		b.AmbeinceLight = Obj("AmbeinceLight", Vector3.up, bulb);
		b.AmbeinceLight.AddComponent<Light>();
		Ice(b);
		Prefab(bulb);

		GameObject guard = Body("Gargoyle Gaurd", "GarGar");
		GargoyleGaurd gg = guard.AddComponent<GargoyleGaurd>();
		gg.Target = Ahead("GaurdTarget", guard, 10);
		gg.IsStationary = true;
		gg.StayTimeThreshold = 1;
		gg.MoveCountRequired = 2;
		gg.Doesturn = true;
		gg.GargoyleGaurdMovement = Clip("GargoyleGaurdMovement");
		Ice(gg);
		GameObject back = Obj("GargoyleBack", new Vector3(0, 0, -1.5f), guard);
		back.tag = "Enemy";
		Box(back, new Vector3(2, 2, 1));
		GargoyleBack gb = back.AddComponent<GargoyleBack>();
		gb.MainBody = guard;
		gb.IsImmovable = true;
		gb.DoesFreeze = true;
		gb.IceLight1 = gg.IceLight1; gb.IceLight2 = gg.IceLight2; gb.IceParticle = gg.IceParticle;
		Weapon("GargoyleFlame", guard, new Vector3(0, 0, 2), new Vector3(2, 2, 1));
		Prefab(guard);

		GameObject slayer = Body("GargoyleSlayer", "Enemy");
		GargoyleSlayer s = slayer.AddComponent<GargoyleSlayer>();
		s.GargoyleStrike = Ahead("GargoyleStrike", slayer, 4);
		s.BattleAxe = Inactive(Weapon("BattleAxe", slayer, Vector3.zero, new Vector3(6, 2, 6)));
		s.SpinSpeed = 10;
		s.TurnTime = 5;
		s.GargoyleAttack = Clip("GargoyleAttack");
		s.GargoyleDeath = Clip("GargoyleDeath");
		Ice(s);
		Prefab(slayer);

		GameObject flytrap = Body("Flytrap", "Enemy");
		Ice(flytrap.AddComponent<Flytrap>());
		Prefab(flytrap);

		GameObject treant = Body("Treant", "Enemy", false, 4);
		Treant t = treant.AddComponent<Treant>();
		t.TLS = Obj("TLS", new Vector3(0, 3, 3), treant);
		t.BranchLauncher = Obj("BranchLauncher", new Vector3(0, 2, 3), treant);
		t.TreantBranch = Clip("TreantBranch");
		Ice(t);
		Prefab(treant);

		GameObject leaf = Body("Leaf", "Untagged", false, 1);
		leaf.AddComponent<LeafSeeker>();
		Prefab(leaf);

		GameObject branch = Body("Branch", "Untagged", false, 1);
		branch.AddComponent<BranchScript>().Carrot = Ahead("Carrot", branch, 5);
		Prefab(branch);

		GameObject acorn = Body("Acorn", "Untagged", false, 1);
		acorn.AddComponent<AcornProjectileScript>();
		Prefab(acorn);

		GameObject spear = Obj("FlameSpear", Vector3.zero);
		Box(spear, new Vector3(1, 1, 3), true);
		FlameSpear fs = spear.AddComponent<FlameSpear>();
		fs.SpearPoint = Ahead("SpearPoint", spear, 3);
		fs.mySpeed = 0.5f;
		fs.StopDistance = 1;
		Prefab(spear);

		Prefab(Flame("FlameSpot", 1));
		Prefab(Flame("FlameSpotLarge", 2));
		Prefab(Projectile("FireBoltProjectileGARGOYLELORD", 1));
		Prefab(Projectile("FireBoltProjectileSeeker", 2));
		Prefab(Projectile("FrostBoltProjectileGarGoyleLord", 3));

		GameObject frost = Body("FrostBoltProjectile", "Untagged", true, 1);
		frost.GetComponent<Rigidbody>().isKinematic = true;
		frost.AddComponent<FrostBoltProjectile>().Lure = Ahead("Lure", frost, 5);
		Prefab(frost);

		GameObject orb = Body("RedOrb", "Enemy", false, 1);
		orb.AddComponent<TrailRenderer>();
		RedOrb o = orb.AddComponent<RedOrb>();
		// The lure to the side and the turn toward the Lord make the orb circle it.
		o.RedOrbLure = Obj("RedOrbLure", new Vector3(5, 0, 1), orb);
		o.TurnTime = 5;
		o.Orbtype = 1;
		Prefab(orb);

		Prefab(Pickup("HealthPickup", true, true));
		Prefab(Pickup("ManaPickup", true, false));
	}

	/// <summary>Level 0: the menus, Edward and his HUD, a tutorial zone, the magic pickup, one arena,
	/// a checkpoint statue and the end of the game.</summary>
	static void BuildLevel0()
	{
		GameObject start = Obj("StartPoint", Vector3.zero);
		GameObject gui = Obj("GuiManager", Vector3.zero);
		gui.AddComponent<AudioSource>();
		GuiManager g = gui.AddComponent<GuiManager>();
		g.bmpBackground = Picture("Background");
		g.Victory = Picture("Victory");
		g.Pause = Picture("Pause");
		g.Credits = Picture("Credits");
		g.GameOver = Picture("GameOver");
		g.bmpGuruTexture = Picture("Guru");
		g.Tutorial1 = Picture("Tutorial1");
		g.Tutorial2 = Picture("Tutorial2");
		g.Music = Clip("Music");
		g.VictorySFX = Clip("VictorySFX");
		g.MainMenuSFX = Clip("MainMenuSFX");
		g.DefaultSFX = Clip("DefaultSFX");
		g.DeathMusicSFX = Clip("DeathMusicSFX");
		g.CurrentCheckpoint = start;
		// The Treant's field initializer reads GuiManager.Instance, so the prefabs come after it.
		BuildPrefabs();

		GameObject camera = Obj("Main Camera", new Vector3(0, 40, -20));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.LookRotation(new Vector3(0, -40, 20));
		camera.AddComponent<Camera>();
		camera.AddComponent<Camera_TopDown>();

		GameObject ground = Obj("Ground", new Vector3(0, -0.5f, 100));
		ground.tag = "Ground";
		Box(ground, new Vector3(600, 1, 600));

		GameObject edward = Obj("Edward", Vector3.zero);
		edward.AddComponent<AudioSource>();
		edward.AddComponent<Rigidbody>();
		Box(edward, new Vector3(1, 2, 1));
		Edward e = edward.AddComponent<Edward>();
		Obj("Model", Vector3.zero, edward).AddComponent<Animator>();
		e.HeroLight = Obj("HeroLight", new Vector3(0, 3, 0), edward);
		e.HeroLight.AddComponent<Light>();
		GameObject sword = Obj("Sword", new Vector3(0, 0, 1), edward);
		sword.AddComponent<MeshRenderer>().enabled = false;
		SwordHideShow shs = sword.AddComponent<SwordHideShow>();
		shs.SwordHitbox = Inactive(Obj("SwordHitbox", new Vector3(0, 0, 2), sword));
		Box(shs.SwordHitbox, new Vector3(3, 2, 3), true);
		shs.SwordHitbox.AddComponent<Sword_Path>();
		e.FrostBolt = Inactive(Obj("FrostBolt", new Vector3(0, 0, 1), edward));
		e.FrostBolt.AddComponent<SpellHideShow>();
		e.Sword_HitPath2 = Obj("Sword_HitPath2", new Vector3(0, 0, 2), edward);
		e.PrfFrostBoltProjectile = Resources.Load("FrostBoltProjectile") as GameObject;
		e.EdwardAttack = Clip("EdwardAttack");
		e.EdwardDeath = Clip("EdwardDeath");
		e.EdwardDeath2 = Clip("EdwardDeath2");
		e.EdwardDeath3 = Clip("EdwardDeath3");
		e.SlowTimeThreshold = 2;

		GameObject bar = Obj("HealthBar", Vector3.zero);
		bar.AddComponent<GUITexture>();
		HealthBarAdjust hb = bar.AddComponent<HealthBarAdjust>();
		hb.maxSize = 200;
		for (int i = 1; i <= 3; i++)
		{
			GameObject icon = Obj("ManaCrystal" + i, Vector3.zero);
			icon.AddComponent<GUITexture>();
			icon.AddComponent<ManaCrystalHideShow>().CrystalNumber = i;
		}

		GameObject tutorial = Obj("Tutorial", new Vector3(-15, 0, 0));
		Box(tutorial, new Vector3(4, 4, 4), true);
		tutorial.AddComponent<TutorialActivate>().TutorialNumber = GuiManager.TUTORIAL1;

		GameObject magic = Pickup("MagicPickup", false, false);
		magic.transform.position = new Vector3(15, 0, 0);
		magic.GetComponent<HealthPickup>().LifeTimeThreshold = 100000;

		GameObject arena = Obj("Arena", new Vector3(0, 0, 50));
		Box(arena, new Vector3(40, 10, 40), true);
		UniversalSpawnScript u = arena.AddComponent<UniversalSpawnScript>();
		u.GateNumber = 2;
		u.TotalSpawns = u.TotalSpawnsDefault = 3;
		u.RewardNumber = 2;
		u.EventScore = 500;
		GameObject[] gates = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			gates[i] = Obj("Gate" + (i + 1), new Vector3(-20 + 10 * i, 0, 30));
			gates[i].AddComponent<GateScript>().PentaGramMesh = Obj("PentaGramMesh", Vector3.zero, gates[i]);
			Inactive(gates[i]);
		}
		u.Gate = gates[0]; u.Gate2 = gates[1]; u.Gate3 = gates[2]; u.Gate4 = gates[3]; u.Gate5 = gates[4];
		u.Spawn1 = Obj("Spawn1", new Vector3(-10, 0, 60));
		u.Spawn2 = Obj("Spawn2", new Vector3(0, 0, 62));
		u.Spawn3 = Obj("Spawn3", new Vector3(10, 0, 60));
		u.creature1 = u.creature2 = u.creature3 = Resources.Load("Aphid") as GameObject;
		u.RewardSpawn1 = Obj("RewardSpawn1", new Vector3(-5, 0, 50));
		u.RewardSpawn2 = Obj("RewardSpawn2", new Vector3(5, 0, 50));
		u.Reward1 = Resources.Load("HealthPickup") as GameObject;
		u.Reward2 = Resources.Load("ManaPickup") as GameObject;

		GameObject statue = Obj("AngelStatue", new Vector3(0, 0, 80));
		Box(statue, new Vector3(4, 4, 4), true);
		GameObject glow = Inactive(Obj("ActivateLight", new Vector3(0, 3, 0), statue));
		glow.AddComponent<Light>();
		glow.AddComponent<CheckpointGlow>();
		statue.AddComponent<AngelStatue>().ActivateLight = glow;

		GameObject end = Obj("EndGame", new Vector3(0, 0, 100));
		Box(end, new Vector3(10, 4, 4), true);
		end.AddComponent<EndGame>();
	}
}
