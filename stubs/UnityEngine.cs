// Stand-in for the Unity engine (namespace UnityEngine): the members that the game's scripts and the
// example's host call, and no more. A scene is GameObjects built in code; nothing is drawn, heard or
// read from disk. The maths (vectors, quaternions) is real; System.Numerics does it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is Component ? clone.transform : clone;
		}

		public static void DestroyObject (Object obj) {
			GameObject g = (GameObject)obj;
			foreach (Transform child in g.transform.children.ToArray ()) DestroyObject (child.gameObject);
			g.SetActive (false);
			g.transform.parent = null;
			GameObject.all.Remove (g);
		}

		// the live objects' components of that type, in an array of that very type, as Unity does
		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object> ();
			foreach (GameObject g in GameObject.all)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType (c)) found.Add (c);
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			found.CopyTo (result);
			return result;
		}

		// calls a method by its name, private ones too, as Unity's messages do
		internal static object Call (object target, string method) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (target, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		// runs the routine through; what it waits on is done by then
		public void StartCoroutine (IEnumerator routine) { while (routine.MoveNext ()) { } }
		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator)Call (this, methodName)); }
		public void Invoke (string methodName, float time) { Call (this, methodName); }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform = new Transform ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add (transform);
			all.Add (this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
			Wake ();
		}

		// Awake runs once, when the object is first active in the hierarchy
		void Wake () {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray ())
				if (!c.awake) {
					c.awake = true;
					if (c is MonoBehaviour) Call (c, "Awake");
				}
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Wake ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Call (c, methodName);
		}

		// an active object by its name, or by the end of its path ("WeaponW2/AddClip")
		public static GameObject Find (string name) {
			foreach (GameObject g in all)
				if (g.activeInHierarchy && ("/" + g.Path ()).EndsWith ("/" + name)) return g;
			return null;
		}

		string Path () { return transform.parent == null ? name : transform.parent.gameObject.Path () + "/" + name; }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		public Transform FindChild (string name) {
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }
	}

	public class Camera : Component { }

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3 (0, 0, 1), up = new Vector3 (0, 1, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal N.Vector3 AsN { get { return new N.Vector3 (x, y, z); } }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };

		N.Quaternion AsN { get { return new N.Quaternion (x, y, z, w); } }
		static Quaternion Of (N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }

		// degrees, turned about z, then x, then y, as Unity does
		public static Quaternion Euler (float x, float y, float z) {
			float rad = MathF.PI / 180;
			return Of (N.Quaternion.CreateFromYawPitchRoll (y * rad, x * rad, z * rad));
		}

		// z along forward, y as near the world's up as it can be
		public static Quaternion LookRotation (Vector3 forward) {
			N.Vector3 f = N.Vector3.Normalize (forward.AsN);
			N.Vector3 r = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
			N.Vector3 u = N.Vector3.Cross (f, r);
			return Of (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return Of (a.AsN * b.AsN); }

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			N.Vector3 turned = N.Vector3.Transform (v.AsN, q.AsN);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Time {
		// the host's frames are a tenth of a second apart
		public static float deltaTime { get { return 0.1f; } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXPlayer, LinuxPlayer }

	public static class Application {
		public static RuntimePlatform platform {
			get { return OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static AsyncOperation LoadLevelAsync (string levelName) {
			Debug.Log ("Application.LoadLevelAsync(" + levelName + ")");
			return new AsyncOperation ();
		}
	}

	// A scene has nothing to read here, so it is loaded at once and held at 0.9 until its activation
	// is allowed; then it is done, and the host puts it in place of the old one.
	public class AsyncOperation {
		public bool allowSceneActivation = true;
		public bool isDone { get { return allowSceneActivation; } }
		public float progress { get { return isDone ? 1 : 0.9f; } }
	}

	public class Animator : Component {
		Dictionary<int, int> integers = new Dictionary<int, int> ();
		AnimatorStateInfo state;

		public static int StringToHash (string name) { return name.GetHashCode (); }
		public void SetInteger (int id, int value) { integers [id] = value; }

		public int GetInteger (string name) {
			int value;
			integers.TryGetValue (StringToHash (name), out value);
			return value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return state; }
		public void Play (string stateName) { state = new AnimatorStateInfo { name = stateName }; }
		// each state's clip is a blank placeholder one second long
		public void Update (float deltaTime) { state.normalizedTime += deltaTime; }
	}

	public struct AnimatorStateInfo {
		internal string name;
		public float normalizedTime;
		public bool IsName (string name) { return name == this.name || name == "Base Layer." + this.name; }
	}

	// kept in memory for the run
	public static class PlayerPrefs {
		static Dictionary<string, double> prefs = new Dictionary<string, double> ();

		public static int GetInt (string key, int defaultValue) { return (int)GetFloat (key, defaultValue); }

		public static float GetFloat (string key, float defaultValue) {
			double value;
			return prefs.TryGetValue (key, out value) ? (float)value : defaultValue;
		}

		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) { Debug.Log ("sound " + clip.name); }
	}
}
