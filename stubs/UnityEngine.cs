// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members that
// the game's scripts call, plus Engine: the frame loop that the host program and the tests drive.
// No rendering, no physics: a collider is a spot on the screen, and a ray hits what its point lies in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeInHierarchy { get { return active; } }
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) { return all.Find(g => g.active && g.name == name); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Engine.Call(c, "Awake", null);
			return c;
		}

		/// <summary>Calls the named method, private ones too, on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Receive(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Receive(string methodName, object value)
		{
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) found |= Engine.Call(b, methodName, value);
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>A tap target: its spot on the screen stands for its shape.</summary>
	public class Collider : Component
	{
		public Rect spot;
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D : Object { }

	public class SerializeField : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return FormattableString.Invariant($"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})"); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>Every saved key and value; held in memory for the run.</summary>
		public static SortedDictionary<string, object> stored = new SortedDictionary<string, object>();

		public static int GetInt(string key) { object v; return stored.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; stored.TryGetValue(key, out v); return v as string ?? ""; }
		public static void SetInt(string key, int value) { stored[key] = value; }
		public static void SetString(string key, string value) { stored[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static string next;

		/// <summary>The scene switches at the start of the next frame.</summary>
		public static void LoadLevel(string name) { next = name; }
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static bool pressed;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
	}

	public class Camera : Component
	{
		public static Camera main = new Camera();

		/// <summary>A ray into the screen from the camera, 10 units in front of the scene's plane.</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10), new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose spot holds the ray's point, within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
			{
				Collider c = g.GetComponent<Collider>();
				float distance = g.transform.localPosition.z - ray.origin.z;
				if (c && c.spot.Contains(new Vector2(ray.origin.x, ray.origin.y)) && distance >= 0 && distance <= best)
				{
					best = distance;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Resources
	{
		/// <summary>The file of that name in the game's Resources folder, or null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new Texture2D { name = path } : null;
		}
	}

	/// <summary>The engine's frame loop, for the host program and the tests only.</summary>
	public static class Engine
	{
		/// <summary>The scenes that exist, and what builds one when it is loaded.</summary>
		public static string[] scenes = new string[0];
		public static Action<string> build;
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		/// <summary>Forgets every object, saved value, pending load and bought product, as a fresh install.</summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			invokes.Clear();
			PlayerPrefs.stored.Clear();
			Application.next = null;
			Time.time = 0;
			Prime31.GoogleIAB.Reset();
			Advertisements.Advertisement.Reset();
		}

		/// <summary>One frame: the pending scene, Starts, the mouse press, Updates, then due Invokes.</summary>
		public static void Step(float deltaTime, Vector2? press = null, params Touch[] touches)
		{
			if (Application.next != null) Switch();
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.touches = touches;
			Input.pressed = press != null;
			if (press != null) Input.mousePosition = new Vector3(press.Value.x, press.Value.y, 0);
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			RaycastHit hit;
			if (press != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
			{
				hit.transform.gameObject.Receive("OnMouseDown", null);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Call(b, "Update", null);
			foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(i);
				Call(i.Item1, i.Item2, null);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Switch()
		{
			string scene = Array.Find(scenes, s => string.Equals(s, Application.next, StringComparison.OrdinalIgnoreCase));
			if (scene == null) Debug.Log("Level '" + Application.next + "' couldn't be loaded");
			Application.next = null;
			if (scene == null) return;
			foreach (GameObject g in GameObject.all.Where(g => !g.kept).ToList())
			{
				g.destroyed = true;
				GameObject.all.Remove(g);
			}
			invokes.RemoveAll(i => i.Item1.gameObject.destroyed);
			Application.loadedLevelName = scene;
			build(scene);
		}

		/// <summary>Calls a method by name, as Unity's messages do; what it throws is logged.</summary>
		internal static bool Call(object target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return true;
		}
	}
}
