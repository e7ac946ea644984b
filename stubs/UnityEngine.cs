// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, doing their
// work in the plainest form. No rotation or scale enters positions. Unity's part as host is in Host.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => o != null;

		// Copies the whole tree with every component; references that pointed inside the original point
		// inside the copy, and fields marked NonSerialized start fresh, as in a new object.
		static GameObject Copy(Object original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name += "(Clone)";
			foreach(var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for(Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if(!f.IsDefined(typeof(NonSerializedAttribute)))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(g.name) { tag = g.tag };
			c.SetActive(g.activeSelf);
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localEulerAngles = g.transform.localEulerAngles;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach(Component k in g.components.Where(k => !(k is Transform))) {
				var n = (Component)Activator.CreateInstance(k.GetType());
				c.components.Add(n);
				map[k] = n;
			}
			foreach(Transform child in g.transform.children)
				Copy(child.gameObject, c.transform, map);
			return c;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if(value is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if(value is Object[] a) {
				var b = (Object[])a.Clone();
				for(int i = 0; i < b.Length; i++)
					b[i] = (Object)Remap(a[i], map);
				return b;
			}
			return value;
		}

		public static Object Instantiate(Object original) {
			GameObject copy = Copy(original);
			Host.Wake(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			if(obj is GameObject g) {
				g.transform.parent = null;
				Host.Remove(g);
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		// A new object is in the scene.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component => GetComponent<T>()
			?? transform.children.Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public void SendMessage(string methodName, object value = null) {
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public bool IsInvoking(string methodName) => Host.invokes.Exists(i => i.behaviour == this && i.method == methodName);
		public void StartCoroutine(string methodName) => Host.Run(this, (System.Collections.IEnumerator)Call(methodName));

		// Messages are found by name, private ones included.
		internal object Call(string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m != null && m.GetParameters().Length == args.Length ? m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) : null;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Vector3 localAngles;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Transform root => parent == null ? this : parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Vector3 localEulerAngles {
			get => localAngles;
			set => localAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}
		public Vector3 eulerAngles {
			get => parent == null ? localAngles : parent.eulerAngles + localAngles;
			set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
		}
		public Quaternion rotation {
			get => new Quaternion(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}
		static float Wrap(float angle) => (angle % 360 + 360) % 360;

		public void Translate(Vector3 translation) => localPosition += translation;
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
		public Vector3 InverseTransformPoint(Vector3 p) => p - position;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Holds a rotation as its Euler angles: the scripts only hand rotations on.
	public struct Quaternion {
		public readonly Vector3 eulerAngles;
		internal Quaternion(Vector3 eulerAngles) => this.eulerAngles = eulerAngles;
	}

	public static class Mathf {
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyUp(KeyCode key) => Host.keysUp.Contains(key);
	}

	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine("Opening " + url);

		public static void Quit() {
			Console.WriteLine("The game quits");
			Host.quit = true;
		}

		public static AsyncOperation LoadLevelAsync(int index) => Host.loading = new AsyncOperation { level = index };
	}

	// Its progress rises a tenth a frame; at 1 the host loads the level.
	public class AsyncOperation {
		internal int level, steps;
		public float progress => steps / 10f;
		public bool isDone => steps == 10;
	}

	public static class Resources {
		public static Object Load(string path) => Host.prefabs.TryGetValue(path, out GameObject g) ? g : null;

		// The prefabs are the host's registered objects: there is nothing to free.
		public static void UnloadUnusedAssets() {
		}
	}

	// Read once from PlayerPrefs.txt in the working folder, a key and its value a line, and written back
	// at each change, so progress stays from one run to the next.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> prefs => saved ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Write(string key, string value) {
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Write(key, value.ToString());
		public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetString(string key, string value) => Write(key, value);

		public static void DeleteAll() {
			saved = null;
			File.Delete(file);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine("Sound: " + clip.name);
		}
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}
}
