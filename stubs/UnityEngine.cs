// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts call, plus Engine, with which the host runs the frames (see shared/design.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>
	/// Runs the frames for the host: Start, FixedUpdate, gravity, Update, the due invokes, then
	/// the pending destroys and scene load.
	/// </summary>
	public static class Engine {

		/// <summary>
		/// The live objects of the scene, children included, in the order they were made.
		/// </summary>
		public static List<GameObject> objects = new List<GameObject> ();
		static List<GameObject> doomed = new List<GameObject> ();
		static List<Invocation> invokes = new List<Invocation> ();
		static double time;
		internal static string sceneToLoad;

		class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>
		/// Runs one frame, with the screen tapped or Back pressed; true when it loaded a scene.
		/// </summary>
		public static bool Frame (bool tap = false, bool back = false) {
			Input.tapped = tap;
			Input.backPressed = back;
			time += Time.deltaTime;
			List<MonoBehaviour> live = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in live.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live)
				Call (behaviour, "FixedUpdate");
			foreach (Rigidbody2D body in objects.SelectMany (o => o.components).OfType<Rigidbody2D> ().ToList ()) {
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += new Vector3 (body.velocity.x, body.velocity.y) * Time.deltaTime;
			}
			foreach (MonoBehaviour behaviour in live)
				Call (behaviour, "Update");
			foreach (Invocation due in invokes.Where (i => i.due <= time + 1e-6).ToList ()) {
				Call (due.target, due.method);
				if (due.rate > 0)
					due.due += due.rate;
				else
					invokes.Remove (due);
			}
			Input.tapped = Input.backPressed = false;
			foreach (GameObject gameObject in doomed)
				Kill (gameObject);
			doomed.Clear ();
			if (sceneToLoad == null)
				return false;
			foreach (GameObject gameObject in objects.ToList ())
				Kill (gameObject);
			invokes.Clear ();
			string sceneName = sceneToLoad;
			sceneToLoad = null;
			SceneManager.Build (sceneName);
			return true;
		}

		/// <summary>
		/// Calls the method of that name, private too, when the target has one.
		/// </summary>
		public static void Call (object target, string methodName, params object[] args) {
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// Takes the object and its children out of the frames, to serve as a prefab.
		/// </summary>
		public static GameObject Prefab (GameObject gameObject) {
			objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children)
				Prefab (child.gameObject);
			return gameObject;
		}

		internal static void Schedule (MonoBehaviour target, string method, float delay, float rate) {
			invokes.Add (new Invocation { target = target, method = method, due = time + delay, rate = rate });
		}

		internal static void Cancel (MonoBehaviour target, string method) {
			invokes.RemoveAll (i => ReferenceEquals (i.target, target) && i.method == method);
		}

		internal static void Doom (GameObject gameObject) {
			doomed.Add (gameObject);
		}

		static void Kill (GameObject gameObject) {
			foreach (Transform child in gameObject.transform.children.ToList ())
				Kill (child.gameObject);
			gameObject.transform.parent = null;
			gameObject.destroyed = true;
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour> ().Where (b => b.started))
				Call (behaviour, "OnDestroy");
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			objects.Remove (gameObject);
			invokes.RemoveAll (i => ReferenceEquals (i.target.gameObject, gameObject));
		}
	}

	public class Object {

		internal bool destroyed;
		public string name;

		static bool Alive (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static GameObject Instantiate (GameObject original) {
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}

		/// <summary>
		/// Copies the object with its children and components; references inside the copied
		/// hierarchy point to the copies.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Copy (original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies.Where (p => p.Key is Component && !(p.Key is Transform)))
				for (Type type = pair.Key.GetType (); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue (pair.Key);
						field.SetValue (pair.Value, value is Object o && copies.ContainsKey (o) ? copies [o] : value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name) { tag = original.tag };
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where (c => !(c is Transform)))
				copies [component] = copy.Attach ((Component)Activator.CreateInstance (component.GetType ()));
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				Engine.Doom (gameObject);
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		internal Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag);
		}

		/// <summary>
		/// Calls the method of that name on each script of the object.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (behaviour, methodName, value);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// Looks in the object itself first, then down its children.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			return GetComponent<T> () ?? transform.children.Select (c => c.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.Schedule (this, methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName) {
			Engine.Cancel (this, methodName);
		}
	}

	/// <summary>
	/// Children keep their offset when the parent moves; they don't turn with it.
	/// </summary>
	public class Transform : Component {

		Vector3 place;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return place; }
			set {
				Vector3 shift = value - place;
				place = value;
				foreach (Transform child in children)
					child.position += shift;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Transform Find (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public void Translate (Vector3 translation) {
			position += translation;
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up {
			get { return new Vector2 (0, 1); }
		}

		public static Vector2 operator * (Vector2 v, float d) {
			return new Vector2 (v.x * d, v.y * d);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}

		/// <summary>
		/// Turns z degrees around z, then x around x, then y around y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			double half = Math.PI / 360;
			double cx = Math.Cos (x * half), sx = Math.Sin (x * half);
			double cy = Math.Cos (y * half), sy = Math.Sin (y * half);
			double cz = Math.Cos (z * half), sz = Math.Sin (z * half);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}

	public static class Random {

		static System.Random source = new System.Random ();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}

		/// <summary>
		/// Both bounds can come out.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * source.Next ((1 << 24) + 1) / (float)(1 << 24);
		}
	}

	public static class Time {

		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	public enum KeyCode { Escape };

	/// <summary>
	/// What the host presses holds for one frame. There is no keyboard, so no "Jump" button.
	/// </summary>
	public static class Input {

		internal static bool tapped, backPressed;

		public static bool GetButtonDown (string buttonName) {
			return false;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && tapped;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key == KeyCode.Escape && backPressed;
		}
	}

	/// <summary>
	/// Keeps its ints as "key=value" lines in the file that PLAYERPREFS_FILE names.
	/// </summary>
	public static class PlayerPrefs {

		static string path {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Read () {
			if (!File.Exists (path))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));
		}

		public static int GetInt (string key) {
			Read ().TryGetValue (key, out int value);
			return value;
		}

		public static bool HasKey (string key) {
			return Read ().ContainsKey (key);
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {

		/// <summary>
		/// Set by Quit; the host ends when it sees it.
		/// </summary>
		public static bool hasQuit;

		public static void Quit () {
			hasQuit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("opens " + url);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource {

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class SpriteRenderer : Component {

		public Color color;
		public bool enabled = true;
	}

	public class Rigidbody2D : Component {

		public Vector2 velocity;
	}

	public class Collider2D : Component {
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text;
	}

	public class Image : Component {

		public RectTransform rectTransform = new RectTransform ();
	}

	public class RectTransform : Transform {
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {

		public string name;
		public int buildIndex;
	}

	/// <summary>
	/// Loads at the end of the frame: the old scene's objects go, then the host builds the new one.
	/// </summary>
	public static class SceneManager {

		/// <summary>
		/// The host's scenes, in build order.
		/// </summary>
		public static string[] sceneNames;
		/// <summary>
		/// The host's builder, which makes the named scene's objects.
		/// </summary>
		public static Action<string> sceneBuilder;
		static Scene active;

		public static void LoadScene (string sceneName) {
			Engine.sceneToLoad = sceneName;
		}

		public static void LoadScene (int sceneBuildIndex) {
			LoadScene (sceneNames [sceneBuildIndex]);
		}

		public static Scene GetActiveScene () {
			return active;
		}

		internal static void Build (string sceneName) {
			active = new Scene { name = sceneName, buildIndex = Array.IndexOf (sceneNames, sceneName) };
			sceneBuilder (sceneName);
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// Only the namespace is used.
	/// </summary>
	class Placeholder {
	}
}
