// Stand-in for Unity's part as host, for the example to drive: the scene, the frames (Awake, Start,
// Update, Invoke, coroutines), released keys, level loading, and the registries of the prefabs (by
// Resources path) and the scenes (by build index), which the example fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour behaviour, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysReleased = new HashSet<KeyCode>();
		internal static AsyncOperation loading;
		public static bool quit;

		public static List<GameObject> Roots => scene.Where(g => g.transform.parent == null).ToList();
		internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy);
		static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		static bool InScene(MonoBehaviour b) => scene.Contains(b.gameObject);

		// Takes an object out of the scene with its children; a prefab is kept out of it.
		public static GameObject Remove(GameObject g) {
			foreach(GameObject o in g.Tree())
				scene.Remove(o);
			return g;
		}

		public static void RegisterPrefab(string path, GameObject prefab) => prefabs[path] = Remove(prefab);
		public static void RegisterScene(int index, Action build) => scenes[index] = build;
		public static void KeyUp(KeyCode key) => keysReleased.Add(key);

		public static void LoadScene(int index) {
			scene.Clear();
			invokes.Clear();
			coroutines.Clear();
			scenes[index]();
			Console.WriteLine("Loaded level " + index);
			foreach(GameObject root in Roots)
				Wake(root);
		}

		internal static void Wake(GameObject root) {
			foreach(MonoBehaviour b in root.Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				b.Call("Awake");
			}
		}

		// A coroutine runs to its first yield at once; a yielded AsyncOperation holds it until done.
		internal static void Run(MonoBehaviour b, IEnumerator routine) {
			if(routine.MoveNext())
				coroutines.Add((b, routine));
		}

		public static void Frame() {
			Time.deltaTime = 1 / 30f;
			Time.time += Time.deltaTime;
			keysUp = keysReleased;
			keysReleased = new HashSet<KeyCode>();
			if(loading != null && ++loading.steps == 10) {
				int level = loading.level;
				loading = null;
				LoadScene(level);
			}
			Start();
			foreach(MonoBehaviour b in Behaviours().Where(InScene))
				b.Call("Update");
			foreach(var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if(InScene(i.behaviour))
					i.behaviour.Call(i.method);
			}
			foreach(var c in coroutines.ToList())
				if(!InScene(c.behaviour) || !(c.routine.Current is AsyncOperation op && !op.isDone) && !c.routine.MoveNext())
					coroutines.Remove(c);
			Start();
		}

		// Start runs before a behaviour's first Update, also for objects made during this frame.
		static void Start() {
			for(List<MonoBehaviour> todo; (todo = Behaviours().Where(b => !b.started).ToList()).Count > 0;)
				foreach(MonoBehaviour b in todo) {
					b.started = true;
					b.Call("Start");
				}
		}
	}
}
