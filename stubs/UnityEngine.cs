// Stand-in for UnityEngine, the engine: a plain host that holds objects and components, runs
// frames and coroutines, and keeps the engine's static state. It renders, plays and simulates
// nothing. Engine, GameObject.all, Input.held, Application.levelAsked and quitAsked are the host's
// side, for the program that plays the engine (example/).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
		public override string ToString () { return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// No parenting: position and localPosition are one value.
	public class Transform {
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public string tag = "Untagged";
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }
	}

	public class Collision {
		public Transform transform;
	}

	public class GameObject {
		// The objects of the scene that is loaded.
		public static List<GameObject> all = new List<GameObject> ();
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		public List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
		}
		// Finds active objects only.
		public static GameObject Find (string name) {
			return all.Find (o => o.activeSelf && o.name == name);
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		// Calls the method on each behaviour that has it, as a coroutine when it returns IEnumerator.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Console.WriteLine (message);
		}
		// Runs to the first yield at once; the host resumes it.
		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (routine);
		}
		internal void Call (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object result = method.Invoke (this, method.GetParameters ().Length == 1 ? new [] { value } : null);
			if (result is IEnumerator)
				StartCoroutine ((IEnumerator)result);
		}
	}

	public class Material {
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public void SetTextureOffset (string name, Vector2 offset) {
			offsets [name] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Engine {
		class Routine { public IEnumerator body; public float resumeAt; }
		static List<Routine> routines = new List<Routine> ();

		// Drops the scene's objects and coroutines; static state stays, as in Unity.
		public static void Clear () {
			GameObject.all.Clear ();
			routines.Clear ();
		}
		// One frame: OnEnable and Start once before the first Update, then Update, then the
		// coroutines whose wait has run out.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("OnEnable");
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in Live ().Where (b => b.started))
				behaviour.Call ("Update");
			foreach (Routine routine in routines.Where (r => r.resumeAt <= Time.time).ToList ()) {
				routines.Remove (routine);
				Run (routine.body);
			}
		}
		internal static void Run (IEnumerator body) {
			if (body.MoveNext ()) {
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add (new Routine { body = body, resumeAt = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}
		static List<MonoBehaviour> Live () {
			return GameObject.all.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}
	}

	public static class Time {
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Mathf {
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public enum KeyCode { Escape }

	public static class Input {
		// The keys the host holds down.
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
	}

	// Scenes are not written here: a load is recorded and told, for the host.
	public static class Application {
		public static object levelAsked;
		public static bool quitAsked;
		public static void LoadLevel (string name) { Ask (name); }
		public static void LoadLevel (int index) { Ask (index); }
		static void Ask (object level) {
			levelAsked = level;
			Console.WriteLine ("scene asked: " + level);
		}
		public static void Quit () { quitAsked = true; }
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Color color = new Color (1, 1, 1, 1);
	}
}

namespace UnityEngine.SceneManagement {
}
