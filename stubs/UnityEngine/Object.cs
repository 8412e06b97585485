// A stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Copy(source, position, rotation);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// This marks any object, child or root; Unity honours DontDestroyOnLoad only for root
			// objects.
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		internal bool inScene = true;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.scene.Add(this);
		}
		internal GameObject() { }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Light light { get { return GetComponent<Light>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.AwakeAll(this);
		}

		internal void SetActiveQuiet(bool value) { active = value; }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIContent)) f.SetValue(c, new GUIContent());
			components.Add(c);
			if (activeInHierarchy) Engine.Awake(c);
			return c;
		}

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.scene)
				if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public new string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>Called on the copy after Instantiate's member-wise copy.</summary>
		internal virtual void OnCopied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Engine.Write(message); }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		/// <summary>Rotates in its own space.</summary>
		public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		/// <summary>Direct children only.</summary>
		public Transform FindChild(string name)
		{
			// A name holding slashes is matched whole, unlike Unity's Transform.Find, which
			// follows it as a path.
			foreach (Transform c in children)
				if (c.gameObject.name == name) return c;
			return null;
		}
	}
}
