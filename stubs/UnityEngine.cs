// Stand-in for the Unity engine: the members the scripts call, and a player loop (Engine).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;
		public static implicit operator bool(Object o) { return (object)o != null && !o.dead; }

		/// <summary>
		/// Destroys at once and takes only a GameObject, since a component fails the cast; Unity
		/// also destroys components and defers removal to the end of the frame.
		/// </summary>
		public static void Destroy(Object o) { ((GameObject)o).components.ForEach(c => c.dead = true); o.dead = true; Engine.objects.Remove((GameObject)o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }

		public static T FindObjectOfType<T>() where T : Object { return Engine.Live<T>().FirstOrDefault(c => c); }
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { internal int stage; }

	// A frame: physics, then Awake and Start once a script, then Update and LateUpdate.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static T[] Live<T>() { return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public static void Frame()
		{
			foreach (Rigidbody r in Live<Rigidbody>())
				r.transform.position += r.velocity * Time.deltaTime;
			string[] messages = { "Awake", "Start", "Update", "LateUpdate" };
			for (int i = 0; i < 4; i++)
				foreach (MonoBehaviour b in Live<MonoBehaviour>())
					if (b.stage == Math.Min(i, 2))
					{
						b.stage = Math.Min(i + 1, 2);
						Send(b, messages[i]);
					}
		}

		public static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && b) method.Invoke(b, args);
		}
	}

	public static class Application
	{
		public static string[] levels;
		public static Action<int> build;
		public static int loadedLevel;
		public static string identifier, companyName;

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(levels, name)); }

		public static void LoadLevel(int level)
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.kept) Object.Destroy(g);
			loadedLevel = level;
			Console.WriteLine("Loads scene " + level + " " + levels[level]);
			build(level);
		}

		public static void Quit() { Console.WriteLine("Quits"); }
		public static void OpenURL(string url) { Console.WriteLine("Opens " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which saves them to disk.
		/// </summary>
		public static int GetInt(string key) { int v; ints.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>
	/// deltaTime stays at 0.02 and ignores timeScale, whereas in Unity it changes each frame and is
	/// scaled by timeScale.
	/// </summary>
	public static class Time { public static float timeScale = 1, deltaTime = 0.02f; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }

		// Turns about axis 0 (x), 1 (y) or 2 (z); y up, z forward, left-handed.
		internal Vector3 Turn(float deg, int axis)
		{
			double r = deg * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			if (axis == 0) return new Vector3(x, y * c - z * s, y * s + z * c);
			if (axis == 1) return new Vector3(x * c + z * s, y, z * c - x * s);
			return new Vector3(x * c - y * s, x * s + y * c, z);
		}
	}

	// Kept as Euler angles, applied z, then x, then y.
	public struct Quaternion
	{
		Vector3 e;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { e = new Vector3(x, y, z) }; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return v.Turn(q.e.z, 2).Turn(q.e.x, 0).Turn(q.e.y, 1); }
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) { return Math.Max(min, Math.Min(max, v)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float LerpAngle(float a, float b, float t) { return Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t); }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Vector3 InverseTransformDirection(Vector3 d) { return d.Turn(-eulerAngles.y, 1).Turn(-eulerAngles.x, 0).Turn(-eulerAngles.z, 2); }

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			eulerAngles = new Vector3((float)Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), (float)Math.Atan2(d.x, d.z), 0) * (180 / (float)Math.PI);
		}
	}

	public class Rigidbody : Component { public Vector3 velocity; }
	public class Camera : Component { public float fieldOfView = 60; }
	public class Collider : Component { }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Component { public float volume = 1; public void PlayOneShot(AudioClip clip) { Console.WriteLine("Plays " + clip.name); } }
}

namespace UnityEngine.UI
{
	/// <summary>
	/// interactable starts false in this stub, whereas a Unity Button starts interactable.
	/// </summary>
	public class Button : Component { public bool interactable; }
	public class Image : Component { public Sprite sprite; }
	public class Text : Component { public string text; }
}
