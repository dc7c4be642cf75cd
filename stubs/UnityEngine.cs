// Stand-in for the Unity engine (4.x API), not the engine: only the members the game's scripts call,
// plus Engine, the host's part that the example drives (scene, frames, input, GUI texts, prefs).
// No rendering and no real physics: boxes that fall, and contacts sent by name as Unity sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum RuntimePlatform { WindowsPlayer, WindowsEditor, Android }

	public enum TouchPhase { Began }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Object {
		public string name;

		// Clones the original's object with all its components at the given place.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Component {
			var from = original.gameObject;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = from.transform.localScale;
			foreach (var c in from.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
				if (k is ParticleSystem) ((ParticleSystem)k).start = Time.time;
				copy.components.Add(k);
			}
			return (T)copy.components[from.components.IndexOf(original)];
		}

		// Removed after the current frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		// Runs only while it and all its parents are active.
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}

		// Calls the method of that name on each script of this object, private ones too.
		public void SendMessage (string methodName, object value = null) {
			foreach (var s in components.OfType<MonoBehaviour>().ToList()) Engine.Call(s, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print (object message) { Console.WriteLine(message); }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	// A box of its object's position and localScale.
	public class Collider2D : Component {
		public bool enabled = true, isTrigger;
		internal HashSet<Collider2D> contacts = new HashSet<Collider2D>();
	}

	public class Collision2D { }

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class GUITexture : Component {
		public Texture2D texture;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		bool playing;

		public void Play () {
			if (!playing) Console.WriteLine("play " + clip.name);
			playing = true;
		}

		public void Stop () {
			if (playing) Console.WriteLine("stop " + clip.name);
			playing = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
	}

	public class ParticleSystem : Component {
		public float duration = 1f;
		internal float start;
		public bool IsAlive () { return Time.time - start < duration; }
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUIContent {
		public string text;
		public Texture2D image;
		public GUIContent (string text, Texture2D image) { this.text = text; this.image = image; }
	}

	public static class GUI {
		public static void Label (Rect position, string text, GUIStyle style) { Engine.texts.Add(text); }

		public static void Box (Rect position, string text, GUIStyle style) { Engine.texts.Add(text); }

		// True when this frame's tap falls inside; GUI y runs from the top.
		public static bool Button (Rect position, GUIContent content, GUIStyle style) {
			Engine.texts.Add(content.text);
			return Engine.tapping && position.Contains(new Vector2(Engine.tap.x, Screen.height - Engine.tap.y));
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
		internal static float time;
	}

	public static class Mathf {
		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		public static int GetInt (string key, int defaultValue) {
			int value;
			return Engine.prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { Engine.prefs[key] = value; }
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			Console.WriteLine("load " + name);
			Engine.level = name;
		}

		public static void OpenURL (string url) { Console.WriteLine("open " + url); }

		public static void Quit () {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// Mouse on every platform, one Began touch on Android, for the one frame of a tap.
	public static class Input {
		public static int touchCount { get { return Engine.tapping && Application.platform == RuntimePlatform.Android ? 1 : 0; } }
		public static Touch GetTouch (int index) { return new Touch { phase = TouchPhase.Began, position = Engine.tap }; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.tapping; }
		public static Vector3 mousePosition { get { return new Vector3(Engine.tap.x, Engine.tap.y, 0); } }
		public static float GetAxis (string axisName) { return axisName == "Horizontal" ? Engine.tilt : 0; }
		public static Vector3 acceleration { get { return new Vector3(Engine.tilt, 0, 0); } }
	}

	/// <summary>
	/// The host's part: the loaded scene, the frame, input, the GUI texts drawn and the prefs.
	/// </summary>
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static List<string> texts = new List<string>();
		public static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static Action<string> builder;
		public static float tilt;
		public static bool quit;
		internal static Vector2 tap;
		internal static bool tapping;
		internal static string level;
		internal static List<GameObject> destroyed = new List<GameObject>();

		// One frame of 0.02 s.
		public static void Frame () {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			StartNew();
			Each("FixedUpdate");
			Physics();
			Each("Update");
			texts.Clear();
			Each("OnGUI");
			tapping = false;
			Flush();
		}

		// New scripts get Awake, all of them, then Start.
		static void StartNew () {
			var fresh = Running<MonoBehaviour>().Where(s => !s.started).ToList();
			foreach (var s in fresh) {
				s.started = true;
				Call(s, "Awake");
			}
			foreach (var s in fresh) Call(s, "Start");
		}

		// A press at pixel x, y (origin bottom left) for one frame, which it runs.
		public static void Tap (float x, float y) {
			tap = new Vector2(x, y);
			tapping = true;
			Frame();
		}

		// The hit test, replaced by the object's name. Input reaches a scene once its scripts started.
		public static void Click (string name) {
			StartNew();
			var o = scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
			if (o == null) {
				Console.WriteLine("no " + name);
				return;
			}
			o.SendMessage("OnMouseDown");
			Flush();
		}

		// Removes the destroyed objects, then swaps in the level that was asked for (OnDestroy for the old).
		public static void Flush () {
			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (level == null) return;
			foreach (var s in scene.SelectMany(o => o.components.OfType<MonoBehaviour>())) if (s.started) Call(s, "OnDestroy");
			scene.Clear();
			Application.loadedLevelName = level;
			level = null;
			builder(Application.loadedLevelName);
		}

		internal static void Call (MonoBehaviour s, string name, object value = null) {
			var m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		static List<T> Running<T> () {
			return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void Each (string name) {
			foreach (var s in Running<MonoBehaviour>()) if (s.started) Call(s, name);
		}

		// Bodies fall and move; a contact is sent once, and again only after they part.
		static void Physics () {
			var dt = Time.deltaTime;
			var colliders = Running<Collider2D>();
			foreach (var body in Running<Rigidbody2D>()) {
				body.velocity.y -= 9.81f * dt;
				var p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
				var mine = body.GetComponent<Collider2D>();
				foreach (var other in colliders) {
					if (other == mine) continue;
					if (!other.enabled || !Overlap(mine.transform, other.transform)) {
						mine.contacts.Remove(other);
					} else if (mine.contacts.Add(other)) {
						if (other.isTrigger) other.gameObject.SendMessage("OnTriggerEnter2D", mine);
						else body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
					}
				}
			}
		}

		static bool Overlap (Transform a, Transform b) {
			return Math.Abs(a.position.x - b.position.x) < (a.localScale.x + b.localScale.x) / 2
				&& Math.Abs(a.position.y - b.position.y) < (a.localScale.y + b.localScale.y) / 2;
		}
	}
}
