// Stand-in for the Unity engine: the frame loop (Engine, not a Unity API), Time, PlayerPrefs, Random,
// Debug and Application.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>
		/// Starts the scripts that have not started, updates the active ones, starts those that the
		/// updates created, sends OnTriggerEnter to both objects of each pair of colliders, one of them
		/// a trigger, that began to overlap, then carries out the Destroys that are due.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartScripts ();
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					script.Call ("Update");
			StartScripts ();
			Collider[] colliders = Object.FindObjectsOfType<Collider> ().Where (c => c.enabled).ToArray ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					a.gameObject.SendMessage ("OnTriggerEnter", b);
					b.gameObject.SendMessage ("OnTriggerEnter", a);
				}
			touching = now;
			foreach ((GameObject obj, float time) due in destroys.Where (d => d.time <= Time.time).ToList ()) {
				destroys.Remove (due);
				Remove (due.obj);
			}
		}

		static void StartScripts () {
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ())
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy) {
					script.started = true;
					script.Call ("Start");
				}
		}

		/// <summary>
		/// Empties the scene, as loading another scene does.
		/// </summary>
		public static void Clear () {
			objects.Clear ();
			destroys.Clear ();
			touching.Clear ();
		}

		internal static void Destroy (GameObject obj, float t) {
			destroys.Add ((obj, Time.time + t));
		}

		static void Remove (GameObject obj) {
			if (!objects.Contains (obj))
				return;
			foreach (GameObject g in obj.Subtree ().ToList ()) {
				if (g.activeInHierarchy)
					g.Notify ("OnDisable");
				objects.Remove (g);
			}
			obj.transform.parent = null;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int minInclusive, int maxExclusive) {
			return random.Next (minInclusive, maxExclusive);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir) {
		}
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>
		/// Stands in for the browser.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("open url: " + url);
		}

		public static void Quit () {
			quitting?.Invoke ();
		}
	}
}
