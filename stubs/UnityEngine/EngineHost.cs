// The engine stand-in's own host side, for the example and the tests only: the scenes in build
// order, the player's input, and the frames (30 a second) that send the scripts their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Timer
		{
			internal double due;
			internal MonoBehaviour owner;
			internal string invoke;
			internal Action action;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		static double time;
		internal static bool building, trigger;
		internal static int? pending;
		internal static KeyCode? key;
		internal static Vector3? click;

		// Every line that a player would notice: scene loads, logs, URLs, sounds, ads, quits.
		public static readonly List<string> Output = new List<string>();
		public static bool HasQuit { get; internal set; }

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		// Starts anew at the named scene, as a fresh run of the game would.
		public static void Start(string scene)
		{
			foreach (GameObject go in objects.ToList())
				go.kept = false;
			timers.Clear();
			Output.Clear();
			time = 0;
			Time.timeScale = 1;
			HasQuit = false;
			Application.LoadLevel(scene);
			Load();
		}

		// Takes the object out of the scene, to be copied by Instantiate.
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
		}

		public static void PressKey(KeyCode pressed)
		{
			key = pressed;
		}

		public static void Click(float x, float y)
		{
			click = new Vector3(x, y, 0);
		}

		public static void PullTrigger()
		{
			trigger = true;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 30); i++)
				Frame();
		}

		public static void Frame()
		{
			// Every frame advances scaled time by exactly timeScale / 30 seconds, where Unity
			// measures the real time a frame took.
			Time.deltaTime = Time.timeScale / 30f;
			time += Time.deltaTime;
			foreach (Behaviour b in Live())
				if (!b.started && Live(b)) {
					Wake(b);
					b.started = true;
					Send(b, "Start", null);
				}
			foreach (Behaviour b in Live())
				if (Live(b))
					Send(b, "Update", null);
			foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList())
				if (timers.Remove(t) && (t.owner == null || t.owner))
					t.action();
			foreach (Behaviour b in Live())
				if (Live(b))
					Send(b, "OnGUI", null);
			key = null;
			click = null;
			trigger = false;
			if (pending != null)
				Load();
		}

		public static void Log(string line)
		{
			Output.Add(line);
			Console.WriteLine(line);
		}

		static List<Behaviour> Live()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).Where(Live).ToList();
		}

		static bool Live(Behaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Load()
		{
			int index = pending.Value;
			pending = null;
			foreach (GameObject go in objects.ToList())
				if (!Root(go).kept)
					Object.Destroy(go);
			Application.loadedLevel = index;
			building = true;
			builders[index]();
			building = false;
			Log("scene: " + sceneNames[index]);
			foreach (GameObject go in objects.ToList())
				foreach (Component c in go.components.ToList())
					Wake(c);
		}

		static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		internal static void After(float seconds, MonoBehaviour owner, string invoke, Action action)
		{
			timers.Add(new Timer { due = time + seconds, owner = owner, invoke = invoke, action = action });
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try {
				if (!routine.MoveNext())
					return;
			} catch (Exception e) {
				Log("exception: " + e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, null included, resumes at the current time. A
			// routine started from Start or Update therefore steps again in this same frame's
			// timer pass, where Unity waits for the next frame.
			After(wait == null ? 0 : wait.seconds, owner, null, () => Step(owner, routine));
		}

		internal static void Wake(Component c)
		{
			if (c && !c.awoken && c.gameObject.activeInHierarchy) {
				c.awoken = true;
				Send(c, "Awake", null);
			}
		}

		// Calls the component's method of that name, private too; a thrown exception is printed.
		internal static bool Send(Component c, string method, object value)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				IEnumerator routine = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
				if (routine != null)
					((MonoBehaviour)c).StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Log("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
