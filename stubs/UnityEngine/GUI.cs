// A stand-in for the Unity engine: immediate-mode GUI that records what each frame draws, and
// answers the host's clicks and slider values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUIContent
	{
		public string text = "";
		public string tooltip = "";
	}

	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string name)
		{
			if (!styles.TryGetValue(name, out GUIStyle s)) styles[name] = s = new GUIStyle(name);
			return s;
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		internal static string pendingClick, frameClick;
		internal static Dictionary<int, float> pendingSliders = new Dictionary<int, float>(), frameSliders;
		internal static int sliderCount;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		internal static void Clear() { current = null; pendingClick = null; pendingSliders.Clear(); }
		internal static void BeginFrame()
		{
			frameClick = pendingClick; pendingClick = null;
			frameSliders = new Dictionary<int, float>(pendingSliders); pendingSliders.Clear();
			sliderCount = 0;
		}
		internal static void EndFrame() { frameClick = null; }

		internal static void Record(string kind, string text) { Engine.Gui.Add(kind + ": " + text); }

		internal static bool Clicked(string label)
		{
			if (frameClick == null || frameClick != label) return false;
			frameClick = null;
			return true;
		}

		public static void Box(Rect r, string text) { Record("box", text); }
		public static void Box(Rect r, GUIContent content) { Record("box", content.text); }
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			string label = string.IsNullOrEmpty(text) ? style.name : text;
			Record("button", label);
			return Clicked(label);
		}
		public static void DrawTexture(Rect r, Texture t) { Record("texture", t == null ? "none" : t.name); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode) { DrawTexture(r, t); }
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect coords) { DrawTexture(r, t); }
	}

	/// <summary>Layout calls only place things, so here they do nothing.</summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect r) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static bool Button(string text)
		{
			GUI.Record("button", text);
			return GUI.Clicked(text);
		}
		public static void Label(string text) { GUI.Record("label", text); }
		public static void Label(string text, GUIStyle style) { GUI.Record("label", text); }
		public static float HorizontalSlider(float value, float min, float max)
		{
			int n = GUI.sliderCount++;
			if (GUI.frameSliders.TryGetValue(n, out float set)) value = System.Math.Clamp(set, min, max);
			GUI.Record("slider " + n, value.ToString("0.00"));
			return value;
		}
	}
}
