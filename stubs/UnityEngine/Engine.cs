// Stand-in for the Unity engine (Unity 4 API): objects, the frame loop, scenes and saved values.
// Only the members the game's scripts call, plus Engine, through which a host builds the scenes
// and runs frames. Nothing is rendered, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		public override string ToString() { return name; }

		/// <summary>
		/// Removal happens at once, so the object is gone from the lists for the rest of this
		/// frame, where Unity waits until the frame ends.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g)
				g.Remove();
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			// Only the object's own parts are copied, each shallowly; unlike Unity, its children
			// are not cloned.
			foreach (var c in source.components.Where(c => !(c is Transform)))
				copy.Attach((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable message is sent when the active state
			// changes.
			activeSelf = value;
			// Inactive objects lose their coroutines, as in the engine.
			Engine.timers.RemoveAll(t => t.routine && !t.owner.gameObject.activeInHierarchy);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component c)
		{
			foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					Attach((Component)Activator.CreateInstance(r.type));
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.Call(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>
		/// A message no script handles does nothing here, where Unity by default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(c, methodName, value);
		}

		internal void Remove()
		{
			foreach (Transform child in transform)
				child.gameObject.Remove();
			transform.parent = null;
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 place;
		Vector3 euler;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Rotation and scale apply to this object alone: unlike Unity, changing them neither turns
		/// nor scales its children.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Children move with their parent; positions are kept in world space.
		public Vector3 position
		{
			get { return place; }
			set { foreach (var c in children) c.position += value - place; place = value; }
		}
		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = value; rotation = Quaternion.Euler(value); }
		}
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, due = Time.time + time, act = () => Engine.Call(this, methodName) });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			var wait = routine.Current as WaitForSeconds;
			// Any value other than WaitForSeconds, null included, resumes at the next timer pass,
			// which is still the same frame when the coroutine began in Start or Update, where
			// Unity waits a frame.
			Engine.timers.Add(new Engine.Timer { owner = this, routine = true, due = Time.time + (wait?.seconds ?? 0), act = () => StartCoroutine(routine) });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the stand-in: the scene's objects, the clock and the frame loop.</summary>
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public float due; public bool routine; public Action act; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		/// <summary>Called with a scene's name when it loads, to build its objects.</summary>
		public static Action<string> sceneBuilder;
		internal static string sceneToLoad;

		public static void Reset()
		{
			objects.ToList().ForEach(g => g.Remove());
			timers.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
		}

		public static void Load(string scene)
		{
			Application.loadedLevelName = scene;
			objects.Where(g => !Root(g).kept).ToList().ForEach(g => g.Remove());
			sceneBuilder?.Invoke(scene);
		}

		static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

		public static void Run(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end - Time.deltaTime / 2;)
				Frame();
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Frame();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			var live = objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.started && b && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			// FixedUpdate runs exactly once per frame with the fixed 0.02 s step, where Unity may
			// run it zero or several times.
			Send(live, "FixedUpdate");
			Send(live, "Update");
			foreach (var t in timers.Where(t => t.due <= Time.time).ToList())
				if (timers.Remove(t) && t.owner)
					t.act();
			GUI.drawn.Clear();
			Send(live, "OnGUI");
			Send(live, "OnDrawGizmos");
			Input.down = false;
			if (sceneToLoad != null)
			{
				var scene = sceneToLoad;
				sceneToLoad = null;
				Load(scene);
			}
		}

		static void Send(List<MonoBehaviour> live, string method)
		{
			foreach (var b in live.Where(b => b && b.gameObject.activeInHierarchy))
				Call(b, method);
		}

		// Scripts' messages are found by name, private or not, as the engine does.
		internal static object Call(Component target, string method, object value = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static string openedURL;

		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + (openedURL = url)); }
	}

	public static class PlayerPrefs
	{
		/// <summary>In memory only; the host reads them to show what is saved.</summary>
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) ? v as string ?? "" : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources
	{
		// A texture named after the file, when src/Resources holds art of that name.
		public static Object Load(string path)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(file) ? new Texture2D { name = Path.GetFileName(path) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;

		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen = true;
		public static Resolution currentResolution = new Resolution { width = 1280, height = 720, refreshRate = 60 };

		/// <summary>
		/// The refresh rate is ignored and currentResolution never changes.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}
