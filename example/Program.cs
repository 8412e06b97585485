// The start: builds level 0, then runs the frames for the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Game.Start();
		Console.WriteLine("Commands: press KEY, hold KEY, release KEY, click TEXT, slide N VALUE, wait N, look");
		int logged = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string arg = words.Length > 1 ? words[1] : "";
			Console.WriteLine("> " + line.Trim());
			try
			{
				switch (words[0])
				{
					case "press": Engine.KeyDown(Key(arg)); Engine.Run(); Engine.KeyUp(Key(arg)); Engine.Run(); break;
					case "hold": Engine.KeyDown(Key(arg)); Engine.Run(); break;
					case "release": Engine.KeyUp(Key(arg)); Engine.Run(); break;
					case "click": Engine.Click(arg); Engine.Run(); break;
					case "slide":
						string[] n = arg.Split(' ');
						Engine.Slide(int.Parse(n[0]), float.Parse(n[1], CultureInfo.InvariantCulture));
						Engine.Run();
						break;
					case "wait": Engine.Run(int.Parse(arg)); break;
					case "look":
						foreach (GameObject g in Engine.ActiveObjects())
							Console.WriteLine("  " + g.name + " " + g.transform.position);
						continue;
					default: Console.WriteLine("unknown command: " + words[0]); continue;
				}
			}
			catch (Exception x) when (x is FormatException || x is ArgumentException || x is IndexOutOfRangeException)
			{
				Console.WriteLine("bad command: " + line.Trim());
				continue;
			}
			Console.WriteLine("gui: " + string.Join(" | ", Engine.Gui));
			for (; logged < Engine.Log.Count; logged++) Console.WriteLine("log: " + Engine.Log[logged]);
			Edward e = Edward.Instance;
			Console.WriteLine("Edward " + e.transform.position + " health " + e.Health + " mana " + e.ManaCrystal);
		}
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
}
