// Stand-in for the Unity engine, written for these scripts: objects and components, the lifecycle,
// frames, scaled time, Invoke, coroutines, input, scene loads and PlayerPrefs. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here; Unity also makes a destroyed object false.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null);
		}

		public static T FindObjectOfType<T>()
		{
			return Engine.Active().SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		}

		public override string ToString()
		{
			// Gives the name alone, or the type name when the name is null; Unity's gives the name
			// followed by the type in brackets.
			return name ?? GetType().Name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool isActive = true;
		internal bool awake;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return isActive; } }

		public bool active { get { return isActive; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (value == isActive)
				return;
			isActive = value;
			if (Engine.loading)
				return;
			if (value)
				Wake();
			else
				foreach (var b in GetComponents<Behaviour>())
					if (b.enabled)
						Engine.Send(b, "OnDisable");
		}

		// Awake on the first activation, then OnEnable, component by component.
		internal void Wake()
		{
			bool first = !awake;
			awake = true;
			foreach (var b in GetComponents<Behaviour>())
			{
				if (first)
					Engine.Send(b, "Awake");
				if (b.enabled)
					Engine.Send(b, "OnEnable");
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (awake && isActive)
			{
				Engine.Send(c, "Awake");
				Engine.Send(c, "OnEnable");
			}
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.Active().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Active().FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(new Engine.Pending { target = this, method = methodName }, time);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.pending.RemoveAll(p => p.target == this && p.method == methodName);
		}

		/// <summary>
		/// Coroutines keep running here after their object is switched off, and only a scene load
		/// drops them; Unity stops them on deactivation.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Pending { target = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	/// <summary>
	/// Holds integers in memory only, and they are gone when the process ends; Unity's also keeps
	/// floats and strings and stores them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.scene; } }

		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}

		/// <summary>
		/// Progress rises a fixed 0.25 per frame, so the scene loads at the end of the fourth frame
		/// after this call; Unity's advances with the real load.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.loadingOperation = new AsyncOperation { scene = name };
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output, which the tests capture, rather than to Unity's log.
		/// </summary>
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public class Material : Object
	{
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	/// <summary>
	/// The engine's part that a host drives: it builds a scene through BuildScene, runs frames and
	/// presses keys.
	/// </summary>
	public static class Engine
	{
		public static Action<string> BuildScene;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> pending = new List<Pending>();
		internal static bool loading;
		internal static string scene, next;
		internal static AsyncOperation loadingOperation;
		static int frame;

		/// <summary>An Invoke or a coroutine waiting for its time, and for a frame after the one that set it.</summary>
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		internal static IEnumerable<GameObject> Active()
		{
			return objects.Where(g => g.activeSelf);
		}

		/// <summary>Disables and drops the current scene, has the host build the named one, then wakes its active objects.</summary>
		public static void LoadScene(string name)
		{
			foreach (var g in objects.ToList())
				g.SetActive(false);
			objects.Clear();
			pending.Clear();
			loadingOperation = null;
			next = null;
			scene = name;
			loading = true;
			BuildScene(name);
			loading = false;
			foreach (var g in objects.ToList())
				if (g.activeSelf)
					g.Wake();
		}

		public static void PressKey(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		public static void RunFrame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			(Input.down, Input.pressed) = (Input.pressed, Input.down);
			Input.pressed.Clear();

			var scripts = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (var s in scripts)
				if (!s.started && Live(s))
				{
					s.started = true;
					Send(s, "Start");
				}
			foreach (var s in scripts)
				if (s.started && Live(s))
					Send(s, "Update");

			foreach (var p in pending.ToList())
				if (p.due <= Time.time && p.frame < frame && pending.Remove(p))
				{
					if (p.routine != null)
						Resume(p);
					else
						Send(p.target, p.method);
				}

			if (loadingOperation != null && (loadingOperation.progress += 0.25f) >= 1)
			{
				loadingOperation.isDone = true;
				next = loadingOperation.scene;
			}
			if (next != null)
				LoadScene(next);
		}

		static bool Live(MonoBehaviour s)
		{
			return s.enabled && s.gameObject.activeSelf && s.gameObject.awake;
		}

		internal static void Schedule(Pending p, float delay)
		{
			p.due = Time.time + delay;
			p.frame = frame;
			pending.Add(p);
		}

		internal static void Resume(Pending p)
		{
			try
			{
				if (p.routine.MoveNext())
					Schedule(p, (p.routine.Current as WaitForSeconds)?.seconds ?? 0);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		/// <summary>Calls a message such as Update on a component, private or not, and logs what it throws, as the engine does.</summary>
		internal static void Send(Component c, string message)
		{
			var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				method?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
