/*
 * Stands in for the Unity engine's frame loop: the one part that no script names. The host sets
 * the input for a frame, reports trigger contacts and builds each scene that a script asks for;
 * Frame runs Start, FixedUpdate, OnTriggerEnter and Update on the scene's scripts in the order
 * they were created.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		// The input of the frame to come.
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static bool mouseDown;
		public static bool mouseHeld;
		public static Collider pointed;

		// Takes "sound NAME", "spawn NAME at X" and "destroy NAME" as they happen.
		public static Action<string> report;
		// Builds the named scene's objects.
		public static Action<string> buildScene;

		internal static string requestedScene;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<GameObject> inScene = new HashSet<GameObject>();
		static readonly List<Collider[]> contacts = new List<Collider[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static long created;

		public static IEnumerable<GameObject> Objects { get { return scene.ToArray(); } }
		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.stored; } }

		// A new run of the game: no preferences, no scene, time and screen as at launch.
		public static void Reset(int width, int height, int seed)
		{
			PlayerPrefs.stored.Clear();
			Unload();
			ClearInput();
			Time.time = 0f;
			Time.timeScale = 1f;
			Screen.width = width;
			Screen.height = height;
			Screen.showCursor = true;
			AudioListener.volume = 1f;
			Random.source = new System.Random(seed);
		}

		public static void ClearInput()
		{
			buttonsDown.Clear();
			buttonsHeld.Clear();
			keys.Clear();
			axes.Clear();
			touches.Clear();
			mouseDown = false;
			mouseHeld = false;
			pointed = null;
		}

		// Every object of the current scene goes; statics stay.
		public static void Load(string name)
		{
			Unload();
			buildScene(name);
		}

		// Takes an object out of the scene: a prefab, whose clones alone run.
		public static void Prefab(GameObject prefab) { Remove(prefab); }

		public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.name == name); }

		// The player's collider enters other's trigger.
		public static void Contact(Collider player, Collider other) { contacts.Add(new[] { player, other }); }

		public static void Frame()
		{
			Time.time += FrameTime * Time.timeScale;
			Run("Start");
			if (Time.timeScale > 0f) Run("FixedUpdate");
			foreach (Collider[] contact in contacts.ToArray())
			{
				Touching(contact[0], contact[1]);
				Touching(contact[1], contact[0]);
			}
			contacts.Clear();
			Run("Update");
			if (requestedScene != null) Load(requestedScene);
		}

		public static string Format(float value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

		internal static void Add(GameObject gameObject)
		{
			if (!inScene.Add(gameObject)) return;
			scene.Add(gameObject);
		}

		internal static void Remove(GameObject gameObject)
		{
			if (inScene.Remove(gameObject)) scene.Remove(gameObject);
		}

		internal static bool InScene(GameObject gameObject) { return inScene.Contains(gameObject); }

		internal static T Find<T>() where T : Component
		{
			return scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		internal static void Tell(string line)
		{
			if (report != null) report(line);
		}

		static void Unload()
		{
			requestedScene = null;
			scene.Clear();
			inScene.Clear();
			contacts.Clear();
		}

		static void Run(string method)
		{
			MonoBehaviour[] scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).OrderBy(s => s.created).ToArray();
			foreach (MonoBehaviour script in scripts)
			{
				if (!InScene(script.gameObject) || !script.enabled) continue;
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
				if (method != "Start") Call(script, method);
			}
		}

		static void Touching(Collider self, Collider other)
		{
			if (!InScene(self.gameObject)) return;
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Call(script, "OnTriggerEnter", other);
			}
		}

		static void Call(MonoBehaviour script, string name, params object[] arguments)
		{
			MethodInfo method;
			var key = (script.GetType(), name);
			if (!methods.TryGetValue(key, out method))
			{
				methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null) return;
			try
			{
				method.Invoke(script, arguments.Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
