// Stand-in for the Unity 4.x engine (the engine itself is not rebuilt): only the members that
// src/ calls. There is no renderer, physics or scene: a host sends the physics messages, and
// the class Engine at the end, the stand-in's own, plays the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public class HideInInspector : Attribute {}

	public enum KeyCode { Escape }

	public class GameObject {
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject") {
			this.name = name;
			activeSelf = true;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public Transform transform { get { return GetComponent<Transform> (); } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// This only sets the flag, unlike Unity, which also calls OnEnable or OnDisable and stops
		/// the object's coroutines when it is deactivated.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		/// <summary>
		/// Calls the named method on each component that has one, public or private, and silently
		/// skips the rest. Unity instead logs an error when no component receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public string name { get { return gameObject.name; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		/// <summary>
		/// Copies each component with MemberwiseClone, so a copy's fields refer to the same objects
		/// as the original's. It copies no children, which Unity does copy.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.components.Clear ();
			foreach (Component c in original.components) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (GameObject obj) { Engine.objects.Remove (obj); }
	}

	public class Transform : Component {
		public Vector3 position, localEulerAngles, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		/// <summary>
		/// There are no parents here, so local and world position are one value.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get {
			double pitch = localEulerAngles.x * Math.PI / 180, yaw = localEulerAngles.y * Math.PI / 180;
			return new Vector3 ((float)(Math.Cos (pitch) * Math.Sin (yaw)), (float)-Math.Sin (pitch), (float)(Math.Cos (pitch) * Math.Cos (yaw)));
		} }
		public void Rotate (float x, float y, float z) {
			localEulerAngles = new Vector3 (Wrap (localEulerAngles.x + x), Wrap (localEulerAngles.y + y), Wrap (localEulerAngles.z + z));
		}
		static float Wrap (float degrees) { return (degrees % 360 + 360) % 360; }
	}

	public class Collider : Component {}
	public class Collision {}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class AudioClip {}
	public class TextMesh : Component { public string text; }

	public class AudioSource : Component {
		public AudioClip clip, lastPlayed;
		public int plays;
		public void Play () { PlayOneShot (clip); }
		public void PlayOneShot (AudioClip sound) { lastPlayed = sound; plays++; }
	}

	public class Animation : Component {
		public string lastPlayed;
		public void Play (string name = "") { lastPlayed = name; }
	}

	public class Camera : Component {
		public float fieldOfView = 60;
		public static Camera main { get {
			return Engine.objects.Where (o => o.activeSelf && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
		} }
		public Ray ScreenPointToRay (Vector3 point) { return new Ray { origin = point }; }
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		/// <summary>
		/// Hits the first active object with a collider whose x and y lie within half its scale of
		/// the ray's origin, which is the screen point itself. There is no depth, unlike Unity's
		/// ray cast.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			foreach (GameObject o in Engine.objects) {
				Transform t = o.transform;
				Collider c = o.GetComponent<Collider> ();
				if (o.activeSelf && c != null
					&& Math.Abs (ray.origin.x - t.position.x) <= t.localScale.x / 2
					&& Math.Abs (ray.origin.y - t.position.y) <= t.localScale.y / 2) {
					hit.collider = c;
					return true;
				}
			}
			return false;
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (string methodName) { Engine.Start (this, methodName, (IEnumerator)Engine.Call (this, methodName)); }
		public void StartCoroutine (IEnumerator routine) { Engine.Start (this, null, routine); }
		public void StopCoroutine (string methodName) { Engine.routines.RemoveAll (r => r.owner == this && r.name == methodName); }
		public void StopCoroutine (IEnumerator routine) { Engine.routines.RemoveAll (r => r.body == routine); }
	}

	public static class Time { public static float time, deltaTime; }
	public static class Screen { public static int width = 800, height = 480; }
	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }

	public static class Input {
		public static Vector3 mousePosition;
		internal static string[] keys = new string[0];
		internal static bool released;
		public static bool GetKeyDown (string name) { return keys.Contains (name); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (key.ToString ().ToLower ()); }
		public static bool GetMouseButtonUp (int button) { return button == 0 && released; }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key) { object v; values.TryGetValue (key, out v); return v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static string GetString (string key) { object v; values.TryGetValue (key, out v); return v as string ?? ""; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Application {
		public static string loadedLevelName, openedURL;
		public static void LoadLevel (string name) { loadedLevelName = name; }
		public static void OpenURL (string url) { openedURL = url; }
		public static void CaptureScreenshot (string filename) { File.WriteAllBytes (filename, new byte[0]); }
	}

	// The stand-in's own, not the engine's API: the frame loop that the engine runs, for a host.
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float wake; }
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		// One frame of the given seconds, with these keys pressed by name ("f9", "escape").
		public static void Step (float seconds, params string[] keys) { Frame (seconds, keys, false); }

		// One frame of no time in which the mouse is released at this screen point.
		public static void Tap (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			Frame (0, new string[0], true);
		}

		static void Frame (float seconds, string[] keys, bool released) {
			Time.time += seconds;
			Time.deltaTime = seconds;
			Input.keys = keys;
			Input.released = released;
			// Awake and Start both wait for the object's first active frame, whereas Unity runs
			// Awake when the object loads.
			List<MonoBehaviour> behaviours = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in behaviours)
				if (started.Add (b)) {
					Call (b, "Awake");
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				Call (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && r.wake <= Time.time)
					Resume (r);
		}

		public static void Reset () {
			objects.Clear ();
			routines.Clear ();
			started.Clear ();
			PlayerPrefs.values.Clear ();
			Time.time = Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			Input.keys = new string[0];
			Input.released = false;
			Input.mousePosition = new Vector3 ();
			Application.loadedLevelName = Application.openedURL = null;
		}

		internal static void Start (MonoBehaviour owner, string name, IEnumerator body) {
			Routine r = new Routine { owner = owner, name = name, body = body };
			routines.Add (r);
			Resume (r);
		}

		static void Resume (Routine r) {
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (wait == null ? 0 : wait.seconds);
		}

		internal static object Call (object target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
