// Stand-in for the Unity engine (not Unity itself): the frame loop that a host program drives,
// game time, level loading, input, the screen, saved preferences and random numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's entry: it runs frames, as the engine's player loop does.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Each frame: a pending level load, Starts (also of what a Start creates), Updates, due
		// Invokes and Destroys, then time moves on by the frame's length times the time scale.
		public static void Frames(int count, float length)
		{
			for (int i = 0; i < count; i++)
			{
				Application.LoadPending();
				Time.deltaTime = length * Time.timeScale;
				MonoBehaviour[] fresh;
				while ((fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && !b.started).ToArray()).Length > 0)
					foreach (var b in fresh)
						if (Runs(b))
						{
							b.started = true;
							Send(b, "Start");
						}
				foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
					if (Runs(b) && b.started)
						Send(b, "Update");
				for (int due; (due = timers.FindIndex(t => t.Key <= Time.time)) >= 0; )
				{
					var action = timers[due].Value;
					timers.RemoveAt(due);
					action();
				}
				Time.time += Time.deltaTime;
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void After(float seconds, Action action)
		{
			timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
		}

		// Calls the named message if the script has it; an exception is logged, as the engine does.
		internal static void Send(MonoBehaviour b, string message)
		{
			var key = b.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e);
			}
		}

		internal static void Wake(IEnumerable<MonoBehaviour> behaviours)
		{
			var all = behaviours.ToList();
			foreach (var b in all)
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (var b in all)
				if (b && b.enabled)
					Send(b, "OnEnable");
		}

		internal static void Load(Action build)
		{
			foreach (var go in objects.ToList())
				if (ReferenceEquals(go.transform.parent, null))
					Object.Destroy(go);
			timers.Clear();
			building = true;
			build();
			building = false;
			Wake(Object.FindObjectsOfType<MonoBehaviour>());
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static int pending = -1;

		public static string loadedLevelName { get; private set; }
		public static bool isLoadingLevel { get { return pending >= 0; } }

		// The host registers each level, in build order, with the code that builds it.
		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		// The load is done before the next frame.
		public static void LoadLevel(int index) { pending = index; }
		public static void LoadLevel(string name) { pending = levels.FindIndex(l => l.Key == name); }

		internal static void LoadPending()
		{
			if (pending < 0)
				return;
			var level = levels[pending];
			pending = -1;
			loadedLevelName = level.Key;
			Host.Load(level.Value);
		}
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		// The keys that the host holds down.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		// The maximum is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Kept in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> All
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (var line in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
							prefs[line[0]] = line[1] == "int" ? (object)int.Parse(line[2]) : float.Parse(line[2], CultureInfo.InvariantCulture);
				}
				return prefs;
			}
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return All.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return All.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetFloat(string key, float value) { All[key] = value; }
		public static void SetInt(string key, int value) { All[key] = value; }
		public static void DeleteAll() { prefs = new Dictionary<string, object>(); }

		public static void Save()
		{
			File.WriteAllLines(FileName, All.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}
}
