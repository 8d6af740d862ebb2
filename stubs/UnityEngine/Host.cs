// Stand-in for the Unity engine (not the engine itself): the scene list, the frame loop, trigger boxes and scene
// loading. A host program (the example, the tests) registers a builder per scene, loads the first scene and
// steps frames; the game's scripts see an engine that behaves as Unity does for what they use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Component> timed = new List<Component>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(long, long), (GameObject a, GameObject b)> touching = new Dictionary<(long, long), (GameObject, GameObject)>();
		static string pendingLoad;
		static long serial;

		public static string sceneName { get; private set; }

		// Exceptions thrown by the scripts: Unity logs them and goes on; so does the stand-in.
		public static readonly List<Exception> errors = new List<Exception>();

		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		// Removes every object, kept ones too, and sets the clock back: a fresh start for a host or a test.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			byName.Clear();
			byTag.Clear();
			behaviours.Clear();
			timed.Clear();
			destroys.Clear();
			touching.Clear();
			errors.Clear();
			pendingLoad = null;
			sceneName = null;
			Time.time = 0;
			Time.timeScale = 1;
			Application.targetFrameRate = -1;
			Application.Reset();
			Input.Reset();
		}

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				// An unknown scene name is only logged as a plain message here and the current
				// scene stays; Unity's SceneManager reports such a scene as an error.
				Debug.Log("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad) Kill(go);
			}
			Compact();
			sceneName = name;
			build();
		}

		internal static void RequestLoad(string name) => pendingLoad = name;

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.unscaledDeltaTime);
			for (int i = 0; i < frames && !Application.isQuitting; i++) Step();
		}

		// One frame: Start for what is new, Update for every live enabled script, clips and sounds advance,
		// triggers, the destroys that fall due, then a requested scene load. Game time advances by the scaled
		// deltaTime.
		public static void Step()
		{
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && mb.enabled && !mb.destroyed && !mb.gameObject.destroyed) Call(mb, "Update");
			}
			foreach (Component c in timed.ToArray())
			{
				if (c.destroyed) continue;
				if (c is Animation a) a.Advance(Time.deltaTime);
				// Sound plays on while the game is paused, as in Unity.
				if (c is AudioSource s) s.Advance(Time.unscaledDeltaTime);
			}
			// Physics does not step while time stands still.
			if (Time.timeScale > 0) Triggers();
			foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToArray())
			{
				destroys.Remove(d);
				if (d.obj is GameObject go) Kill(go);
				else d.obj.destroyed = true;
			}
			Compact();
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
		}

		// Sends a message with no argument (OnMouseDown, OnMouseUp) to every script of the object.
		public static void Send(GameObject go, string message)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.destroyed) Call(mb, message);
			}
		}

		static void RunStarts()
		{
			while (true)
			{
				MonoBehaviour[] pending = behaviours.Where(mb => !mb.started && mb.enabled && !mb.destroyed && !mb.gameObject.destroyed).ToArray();
				if (pending.Length == 0) return;
				foreach (MonoBehaviour mb in pending)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}

		static void Call(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = mb.Message(message);
			if (m == null) return;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				errors.Add(inner);
				Console.Error.WriteLine(inner.GetType().Name + " in " + mb.GetType().Name + "." + message + ": " + inner.Message
					+ Environment.NewLine + inner.StackTrace?.Split('\n').FirstOrDefault());
			}
		}

		internal static void Register(GameObject go)
		{
			go.serial = ++serial;
			objects.Add(go);
			Index(byName, go.name, go);
			Index(byTag, go.tag, go);
		}

		internal static void Added(Component c)
		{
			Track(c);
			if (c is MonoBehaviour mb) Call(mb, "Awake");
		}

		static void Track(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Animation || c is AudioSource) timed.Add(c);
		}

		static void Index(Dictionary<string, List<GameObject>> index, string key, GameObject go)
		{
			if (!index.TryGetValue(key, out var list)) index[key] = list = new List<GameObject>();
			list.Add(go);
		}

		internal static void Rename(GameObject go, string oldName, string newName)
		{
			if (go.serial == 0) return;
			if (byName.TryGetValue(oldName, out var list)) list.Remove(go);
			Index(byName, newName, go);
		}

		internal static void Retag(GameObject go, string oldTag, string newTag)
		{
			if (go.serial == 0) return;
			if (byTag.TryGetValue(oldTag, out var list)) list.Remove(go);
			Index(byTag, newTag, go);
		}

		internal static GameObject Find(string name)
		{
			return byName.TryGetValue(name, out var list) ? list.FirstOrDefault(g => !g.destroyed) : null;
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			return byTag.TryGetValue(tag, out var list) ? list.Where(g => !g.destroyed).ToArray() : new GameObject[0];
		}

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + Math.Max(0, t)));

		// Destroying an object destroys its children and its components.
		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (byName.TryGetValue(go.name, out var n)) n.Remove(go);
			if (byTag.TryGetValue(go.tag, out var t)) t.Remove(go);
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			timed.RemoveAll(c => c.destroyed);
		}

		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copies = new List<Component>();
			GameObject clone = CloneTree(source, null, map, copies);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in copies)
			{
				foreach (FieldInfo f in Fields(c.GetType()))
				{
					object v = f.GetValue(c);
					if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
				}
			}
			foreach (Component c in copies) Track(c);
			foreach (MonoBehaviour mb in copies.OfType<MonoBehaviour>()) Call(mb, "Awake");
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> copies)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parent = parent;
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour mb) mb.started = false;
				go.components.Add(copy);
				map[c] = copy;
				copies.Add(copy);
			}
			foreach (Transform child in source.transform.children.Where(t => !t.gameObject.destroyed).ToArray())
			{
				CloneTree(child.gameObject, go.transform, map, copies);
			}
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] Fields(Type type)
		{
			if (!fieldCache.TryGetValue(type, out FieldInfo[] fields))
			{
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				{
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => !f.FieldType.IsValueType && f.FieldType != typeof(string)));
				}
				fieldCache[type] = fields = list.ToArray();
			}
			return fields;
		}

		struct Box
		{
			public GameObject go;
			public Collider collider;
			public Vector3 min, max;
		}

		// Boxes: the collider's size times the object's scale, turned with the object and taken as the
		// box around it, as Unity's bounds are. A box with no extent on an axis (an object scaled to 0,
		// hidden) touches nothing.
		static void Triggers()
		{
			// Any two enabled colliders whose boxes overlap get OnTriggerEnter, OnTriggerStay and
			// OnTriggerExit here, checked once per frame after Update. Unity sends trigger
			// messages only when at least one of the two colliders is a trigger and one object has
			// a Rigidbody, and it sends them from its physics step, which runs before Update.
			var boxes = new List<Box>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed) continue;
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 scale = go.transform.lossyScale;
				Vector3 size = Vector3.Scale(c.size, scale);
				if (size.x == 0 || size.y == 0 || size.z == 0) continue;
				Quaternion r = go.transform.rotation;
				Vector3 half = (Abs(r * new Vector3(size.x, 0, 0)) + Abs(r * new Vector3(0, size.y, 0)) + Abs(r * new Vector3(0, 0, size.z))) / 2;
				Vector3 center = go.transform.position + r * Vector3.Scale(c.center, scale);
				boxes.Add(new Box { go = go, collider = c, min = center - half, max = center + half });
			}
			boxes.Sort((a, b) => a.min.z.CompareTo(b.min.z));
			var now = new Dictionary<(long, long), (GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count && boxes[j].min.z < boxes[i].max.z; j++)
				{
					Box a = boxes[i], b = boxes[j];
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
					{
						var key = a.go.serial < b.go.serial ? (a.go.serial, b.go.serial) : (b.go.serial, a.go.serial);
						now[key] = a.go.serial < b.go.serial ? (a.go, b.go) : (b.go, a.go);
					}
				}
			}
			foreach (var kv in now)
			{
				string message = touching.ContainsKey(kv.Key) ? "OnTriggerStay" : "OnTriggerEnter";
				Touch(kv.Value.Item1, kv.Value.Item2, message);
			}
			foreach (var kv in touching)
			{
				if (!now.ContainsKey(kv.Key)) Touch(kv.Value.a, kv.Value.b, "OnTriggerExit");
			}
			touching = now;
		}

		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

		static void Touch(GameObject a, GameObject b, string message)
		{
			if (a.destroyed || b.destroyed) return;
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			foreach (MonoBehaviour mb in a.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.destroyed && !b.destroyed) Call(mb, message, cb);
			}
			foreach (MonoBehaviour mb in b.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.destroyed && !a.destroyed) Call(mb, message, ca);
			}
		}
	}
}
