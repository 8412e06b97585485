// A stand-in for the Unity engine: keyboard input from the host, with the game's input settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Space, P, W, A, S, D, X, E, Z, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool axesReset;

		internal static void Press(KeyCode k) { if (held.Add(k)) down.Add(k); }
		internal static void Release(KeyCode k) { if (held.Remove(k)) up.Add(k); }
		internal static void Clear() { held.Clear(); }
		internal static void ClearFrame() { down.Clear(); up.Clear(); axesReset = false; }

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }

		/// <summary>Fire1 is Z or Space; SpellFire is X or E.</summary>
		public static bool GetButtonDown(string button)
		{
			switch (button)
			{
				case "Fire1": return GetKeyDown(KeyCode.Z) || GetKeyDown(KeyCode.Space);
				case "SpellFire": return GetKeyDown(KeyCode.X) || GetKeyDown(KeyCode.E);
			}
			throw new ArgumentException("Input Button " + button + " is not setup.");
		}

		/// <summary>Horizontal: D or Right +1, A or Left -1; Vertical: W or Up +1, S or Down -1.</summary>
		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Horizontal": return axesReset ? 0 : Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow);
				case "Vertical": return axesReset ? 0 : Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);
			}
			throw new ArgumentException("Input Axis " + axis + " is not setup.");
		}

		static float Axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
		{
			return (GetKey(plus) || GetKey(plus2) ? 1 : 0) - (GetKey(minus) || GetKey(minus2) ? 1 : 0);
		}

		public static void ResetInputAxes() { axesReset = true; }
	}
}
