// Plain stand-in for the Unity engine, written from the calls of the game's scripts and of the player: the frame
// (50 a second), the level that replaces the scene, time, input, saved preferences and the small services. It is not
// Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// Builds the objects of the named scene: the player's part.
		public static Action<string> build;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
		internal static string nextLevel;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
			public int frame;
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Live())
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (r.owner.gameObject.gone || r.frame < frame && r.until <= time && !Step(r))
					routines.Remove(r);
			foreach (GameObject o in doomed) {
				if (o.transform.parent != null)
					o.transform.parent.children.Remove(o.transform);
				foreach (GameObject d in o.Tree()) {
					d.gone = true;
					objects.Remove(d);
				}
			}
			doomed.Clear();
			if (nextLevel != null)
				Load(nextLevel);
		}

		public static void Load(string level) {
			nextLevel = null;
			objects.ForEach(o => o.gone = true);
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = level;
			build(level);
			Wake(0);
		}

		// Keeps an object and its children out of the scene, as a prefab.
		public static GameObject Prefab(GameObject o) {
			foreach (GameObject d in o.Tree())
				objects.Remove(d);
			return o;
		}

		internal static void Wake(int from) {
			foreach (GameObject o in objects.Skip(from).ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
					Call(b, "Awake");
		}

		static List<MonoBehaviour> Live() {
			return Object.FindObjectsOfType<MonoBehaviour>().ToList();
		}

		static void Each(string method) {
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, method);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step(Routine r) {
			if (!r.steps.MoveNext())
				return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.until = time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		// Calls a script's method by name, as Unity does; an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour b, string name, object arg = null) {
			if (!b.gameObject.activeInHierarchy || b.gameObject.gone)
				return;
			(Type, string) key = (b.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Engine.nextLevel = name;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		static Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

		public static float GetAxis(string name) {
			float value;
			return held.TryGetValue(name, out value) ? value : 0;
		}

		public static bool GetButtonDown(string name) {
			return down.Contains(name);
		}

		// The player holds an input at a value; from 0 to another value the button is down for the next frame.
		public static void Hold(string name, float value) {
			if (GetAxis(name) == 0 && value != 0)
				pressed.Add(name);
			held[name] = value;
		}

		internal static void NextFrame() {
			down = pressed;
			pressed = new HashSet<string>();
		}
	}

	// Kept in a small text file in the working directory, a key and its value a line.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static string GetString(string key) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key) {
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static bool HasKey(string key) {
			return Prefs.ContainsKey(key);
		}

		public static void SetString(string key, string value) {
			Prefs[key] = value;
			Save();
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Save() {
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen {
		public static int width {
			get { return 720; }
		}

		public static int height {
			get { return 800; }
		}
	}
}
