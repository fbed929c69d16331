// Stand-in for the Unity engine: the members the game calls, plainly. Host (not Unity's) plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate (Object original) {
			GameObject from = (GameObject)original, clone = (GameObject)from.MemberwiseClone();
			clone.name = from.name + "(Clone)";
			clone.components = new List<Component>();
			foreach (Component c in from.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.name = clone.name;
				copy.awoken = copy.started = false;
				clone.components.Add(copy);
			}
			Host.world.Add(clone);
			if (clone.activeSelf) foreach (Component c in clone.components) c.Wake();
			return clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj, float t = 0) { Host.destroys.Add((obj, Time.time + t)); }

		public static Object[] FindObjectsOfType (Type type) {
			return Host.world.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public Transform transform { get { return GetComponent<Transform>(); } }

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.world.Add(this);
		}

		public static GameObject Find (string name) {
			return Host.world.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			if (activeSelf) c.Wake();
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) {
			bool wakes = value && !activeSelf;
			activeSelf = value;
			if (wakes) foreach (Component c in components.ToArray()) c.Wake();
		}

		/// <summary>
		/// A missing receiver is silently skipped here, where Unity by default logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			Call(methodName, value);
		}

		internal void Call (string methodName, params object[] args) {
			foreach (Component c in components.ToArray()) c.Send(methodName, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal void Wake () {
			if (!awoken) Send("Awake");
			awoken = true;
			Send("OnEnable");
		}

		internal void Send (string methodName, params object[] args) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	/// <summary>
	/// Toggling enabled calls no OnEnable or OnDisable here, unlike Unity.
	/// </summary>
	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) Host.routines.Add((this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A plain link here: a child does not move with its parent as in Unity.
		/// </summary>
		public Transform parent;
		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			float la = a.magnitude, lb = b.magnitude, angle = (float)Math.Acos(Math.Clamp(Dot(a, b) / (la * lb), -1, 1)), sin = (float)Math.Sin(angle);
			if (!(sin > 1e-4f)) return a + (b - a) * t;
			return (a.normalized * (float)Math.Sin((1 - t) * angle) + b.normalized * (float)Math.Sin(t * angle)) * ((la + (lb - la) * t) / sin);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			Vector3 a = from.normalized, b = to.normalized, axis = Vector3.Cross(a, b);
			float w = 1 + Vector3.Dot(a, b), n = (float)Math.Sqrt(Vector3.Dot(axis, axis) + w * w);
			return new Quaternion { x = axis.x / n, y = axis.y / n, z = axis.z / n, w = w / n };
		}
	}

	public struct Color {
		/// <summary>
		/// No alpha channel here, unlike Unity's Color.
		/// </summary>
		public float r, g, b;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static readonly Color red = new Color(1, 0, 0), green = new Color(0, 1, 0), white = new Color(1, 1, 1);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop;
		float playingUntil;
		public bool isPlaying { get { return Time.time < playingUntil; } }
		public void PlayDelayed (float delay) { playingUntil = loop ? float.MaxValue : Time.time + delay + clip.length; }
		public void PlayOneShot (AudioClip oneShot) { playingUntil = Math.Max(playingUntil, Time.time + oneShot.length); }
		public void Stop () { playingUntil = 0; }
	}

	public class Camera : Behaviour {
		public static Camera main { get { return (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).gameObject.tag == "MainCamera"); } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>
		/// Force goes straight into velocity here, ignoring mass and time step, which Unity's
		/// default force mode applies.
		/// </summary>
		public void AddForce (Vector3 force) { velocity = velocity + force; }
		public void AddForceAtPosition (Vector3 force, Vector3 position) { AddForce(force); }
	}

	// Every collider is a sphere of radius around its position
	public class Collider : Behaviour { public float radius = 0.5f; }

	public class Collision { }

	public class MeshRenderer : Behaviour { }

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point, normal;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		static IEnumerable<Collider> Colliders () {
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled);
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		/// <summary>
		/// layerMask is ignored here; Unity skips colliders outside the mask.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (Collider c in Colliders()) {
				Vector3 d = origin - c.transform.position;
				float b = Vector3.Dot(d, direction), disc = b * b - Vector3.Dot(d, d) + c.radius * c.radius;
				float t = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
				if (t >= 0 && t <= maxDistance) {
					maxDistance = t;
					hitInfo.collider = c;
					hitInfo.point = origin + direction * t;
					hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only; Save does nothing here, while Unity writes prefs to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T> (string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) ? (T)v : defaultValue; }
		public static int GetInt (string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public class AsyncOperation { }

	// Loads and quits are recorded for the host
	public static class Application {
		public static string loadedLevelName = "", levelToLoad;
		public static bool quitRequested;
		/// <summary>
		/// Only recorded here; Unity goes on to load the scene.
		/// </summary>
		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void LoadLevel (int index) { levelToLoad = index.ToString(); }
		public static AsyncOperation LoadLevelAsync (string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void Quit () { quitRequested = true; }
	}

	public static class Debug { public static void Log (object message) { Console.WriteLine(message); } }

	/// <summary>
	/// Time moves only in fixed 0.02 steps through Host.Frame here, unlike Unity's real frame
	/// times.
	/// </summary>
	public static class Time { public static float time, deltaTime = 0.02f, timeScale = 1; }

	// A real HTTP GET; HttpClient's proxy setting applies.
	public class WWW {
		public string text, error;
		readonly Task request;

		public WWW (string url) {
			request = new HttpClient().GetStringAsync(url).ContinueWith(t => {
				if (t.IsFaulted) error = t.Exception.InnerException.Message;
				else text = t.Result;
			});
		}

		public bool isDone { get { return request.IsCompleted; } }
		public static string EscapeURL (string s) { return WebUtility.UrlEncode(s); }
	}

	public class RPC : Attribute { }

	public static class Host {
		internal static List<GameObject> world = new List<GameObject>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

		// A new object with a T, set before it wakes
		public static T Add<T> (string name, Action<T> set = null) where T : Component, new() {
			GameObject g = new GameObject(name);
			g.SetActive(false);
			T c = g.AddComponent<T>();
			if (set != null) set(c);
			g.SetActive(true);
			return c;
		}

		// An asset: kept out of the scene
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject(name);
			world.Remove(g);
			return g;
		}

		public static void Frame () {
			Time.time += Time.deltaTime * Time.timeScale;
			Component[] live = Object.FindObjectsOfType(typeof(Behaviour)).Cast<Behaviour>().Where(b => b.enabled).ToArray();
			foreach (Component c in live.Where(c => !c.started)) {
				c.started = true;
				c.Send("Start");
			}
			foreach (Component c in live) c.Send("Update");
			foreach (var r in routines.ToArray()) {
				WWW waiting = r.routine.Current as WWW;
				if (r.owner && waiting != null && !waiting.isDone) continue;
				if (!r.owner || !r.routine.MoveNext()) routines.Remove(r);
			}
			foreach (var d in destroys.ToArray().Where(d => d.due <= Time.time)) {
				destroys.Remove(d);
				Remove(d.obj);
			}
		}

		static void Remove (Object obj) {
			obj.destroyed = true;
			Component c = obj as Component;
			GameObject g = obj as GameObject;
			if (c != null) c.gameObject.components.Remove(c);
			if (g != null && world.Remove(g)) foreach (Component part in g.components) part.destroyed = true;
		}

		// A new, empty world
		public static void Reset () {
			foreach (GameObject g in world.ToArray()) Remove(g);
			routines.Clear();
			destroys.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Application.levelToLoad = null;
			Application.quitRequested = false;
			PhotonNetwork.Reset();
		}
	}
}
