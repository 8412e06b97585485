// Drives the game the way a player does, through the start's level 0 and the stand-in's host side.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>Level 0, past the main menu and the difficulty screen, one frame into gameplay.</summary>
	public static GuiManager Gameplay(string difficulty = "KinghtButton")
	{
		Game.Start();
		Click("Start");
		Click(difficulty);
		Engine.Run();
		return GuiManager.Instance;
	}

	public static void Click(string text)
	{
		Engine.Click(text);
		Engine.Run();
	}

	public static void Press(KeyCode key)
	{
		Engine.KeyDown(key);
		Engine.Run();
		Engine.KeyUp(key);
		Engine.Run();
	}

	public static void Hold(KeyCode key, int frames)
	{
		Engine.KeyDown(key);
		Engine.Run(frames);
		Engine.KeyUp(key);
	}

	public static bool Shows(string entry) { return Engine.Gui.Contains(entry); }

	public static float Seconds(float s)
	{
		Engine.Run((int)System.Math.Round(s / Time.deltaTime));
		return s;
	}

	public static GameObject Spawn(string prefab, Vector3 at)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab), at, Quaternion.identity);
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static int Count(string name) { return Engine.ActiveObjects().Count(g => g.name == name); }

	/// <summary>Deals the damage to every active enemy of that name, as a hit does.</summary>
	public static void Hit(string name, int damage)
	{
		foreach (GameObject g in Engine.ActiveObjects().Where(g => g.name == name))
			g.GetComponent<Enemy>().takedamage(damage);
	}

	/// <summary>A wall as the events open and close it: a box and a mesh renderer.</summary>
	public static GameObject Wall(string name, Vector3 at)
	{
		GameObject g = Game.Obj(name, at);
		Game.Box(g, new Vector3(10, 4, 1));
		g.AddComponent<MeshRenderer>();
		return g;
	}

	/// <summary>An arena trigger with no creatures of its own, around an event's area.</summary>
	public static UniversalSpawnScript Arena(Vector3 at)
	{
		GameObject g = Game.Obj("EventArena", at);
		Game.Box(g, new Vector3(200, 20, 200), true);
		return g.AddComponent<UniversalSpawnScript>();
	}

	public static void Walls(Vector3 at, params string[] names)
	{
		foreach (string name in names) Wall(name, at);
	}

	public static void Points(Vector3 at, params string[] names)
	{
		for (int i = 0; i < names.Length; i++) Game.Obj(names[i], at + new Vector3(4 * i, 0, 0));
	}

	public static void NoException() { Assert.Empty(Engine.Exceptions); }
}
