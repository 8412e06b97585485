// A stand-in for the Unity engine: rendering, sound, light, animation and camera as plain stores.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float range = 10;
	}

	public class GUITexture : Behaviour { public Rect pixelInset; }

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { ARGB32, RGB24 }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture2D : Texture
	{
		public TextureWrapMode wrapMode;
		Color[] pixels;
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipmap = false)
		{
			this.width = width; this.height = height;
			pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		/// <summary>
		/// Apply does nothing in this stub; in Unity it uploads the set pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;
		/// <summary>How many times Play was called.</summary>
		public int plays;
		/// <summary>
		/// Play only sets flags and counts calls here; no sound is produced, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; plays++; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		internal override void OnCopied()
		{
			bools = new Dictionary<string, bool>(bools);
			ints = new Dictionary<string, int>(ints);
		}
	}

	/// <summary>A perspective camera looking along its transform's forward axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.ActiveObjects())
					if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float Scale() { return (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float s = Scale() / v.z;
			return new Vector3(Screen.width / 2f + v.x * s, Screen.height / 2f + v.y * s, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float s = p.z / Scale();
			Vector3 v = new Vector3((p.x - Screen.width / 2f) * s, (p.y - Screen.height / 2f) * s, p.z);
			return transform.position + transform.rotation * v;
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame the scene is cleared (but for kept objects) and the level is built.</summary>
		public static void LoadLevel(int index) { Engine.LoadLevelAtEndOfFrame(index); }
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under that name, or null.</summary>
		public static Object Load(string name)
		{
			return Engine.prefabs.TryGetValue(name, out GameObject g) ? g : null;
		}
	}
}
