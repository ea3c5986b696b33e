// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: a plain model
// of the members the scripts in src/ use, so they run as in the game. Engine holds the host's part:
// run one frame, tap the screen, drop the current scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.EventSystems { }

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.loadedLevelName = sceneName;
			Console.WriteLine("SceneManager.LoadScene: " + sceneName);
		}
	}
}

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"(x:{x:0.##}, y:{y:0.##}, width:{width:0.##}, height:{height:0.##})";
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Sprite
	{
		public string name;
	}

	public class GameObject
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public readonly Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => active;
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.active && g.name == name);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Component { }

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class AudioSource : Component
	{
		public void Play() { Console.WriteLine("AudioSource.Play: " + name); }
	}

	/// <summary>
	/// Looks along +z; one world unit is 100 screen pixels, centred on the camera's position.
	/// </summary>
	public class Camera : Component
	{
		const float pixelsPerUnit = 100;

		public static Camera main => GameObject.all.Where(g => g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (point.x - Screen.width / 2f) / pixelsPerUnit,
				p.y + (point.y - Screen.height / 2f) / pixelsPerUnit, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 p = transform.position;
			return new Vector3((point.x - p.x) * pixelsPerUnit + Screen.width / 2f,
				(point.y - p.y) * pixelsPerUnit + Screen.height / 2f, point.z - p.z);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Casts along +z, as every ray here comes from the camera; a collider is a box of its object's
		/// scale around its position.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var collider in Engine.Colliders())
			{
				Vector3 p = collider.transform.position, s = collider.transform.localScale;
				if (Math.Abs(ray.origin.x - p.x) >= Math.Abs(s.x) / 2 || Math.Abs(ray.origin.y - p.y) >= Math.Abs(s.y) / 2
					|| p.z + Math.Abs(s.z) / 2 < ray.origin.z)
					continue;
				float distance = p.z - Math.Abs(s.z) / 2 - ray.origin.z;
				if (distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>
	/// Scenes are not written: a load records and prints the scene asked for.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("Application.LoadLevel: " + name);
		}

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
	}

	/// <summary>
	/// The host's part: runs frames as Unity does, feeds taps and drops a scene's objects.
	/// </summary>
	public static class Engine
	{
		internal static float time;
		internal static bool mouseDown;
		internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes =
			new List<(MonoBehaviour, string, float)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Awake then Start for new components, contacts, OnMouseDown, Update, then due Invokes.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			var fresh = Behaviours().Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			fresh.ForEach(b => Call(b, "Awake"));
			fresh.ForEach(b => Call(b, "Start"));
			Contacts();
			if (mouseDown && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit))
				Send(hit.collider.gameObject, "OnMouseDown");
			foreach (var b in Behaviours().Where(b => b.started && b.gameObject.components.Contains(b)))
				Call(b, "Update");
			foreach (var due in invokes.Where(i => i.at <= time).ToList())
			{
				invokes.Remove(due);
				Call(due.behaviour, due.method);
			}
			mouseDown = false;
		}

		/// <summary>
		/// Puts the pointer at a screen pixel and presses it; the next frame sees the press.
		/// </summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
		}

		public static void Clear()
		{
			GameObject.all.Clear();
			invokes.Clear();
			contacts.Clear();
		}

		internal static List<Collider> Colliders() => GameObject.all.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		static List<MonoBehaviour> Behaviours() => GameObject.all.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>
		/// Boxes that begin to overlap send OnTriggerEnter when either is a trigger, else
		/// OnCollisionEnter, to both objects, once per contact.
		/// </summary>
		static void Contacts()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap(colliders[i].transform, colliders[j].transform))
						now.Add((colliders[i], colliders[j]));
			foreach (var (a, b) in now.Except(contacts).ToList())
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			contacts = now;
		}

		static bool Overlap(Transform a, Transform b) =>
			Math.Abs(a.position.x - b.position.x) < (Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)) / 2
			&& Math.Abs(a.position.y - b.position.y) < (Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y)) / 2
			&& Math.Abs(a.position.z - b.position.z) < (Math.Abs(a.localScale.z) + Math.Abs(b.localScale.z)) / 2;

		static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, args);
		}

		/// <summary>
		/// Calls a script's message, private ones too; an exception is printed and the frame goes
		/// on, as in Unity.
		/// </summary>
		static void Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			try
			{
				behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
