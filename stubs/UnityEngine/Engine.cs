// Stand-in for the Unity engine's runtime: the scene's objects, the frame loop (Awake, Start, Update,
// coroutines, OnGUI, destroys), messages, copies of objects and scene loading. The player and the
// tests drive it; frames are 1/30 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();   // scene objects, oldest first
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Action> nextFrame = new List<Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
		internal static double time;
		static int frame, building;
		static bool inFrame;
		static string pendingLevel;
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void NextFrame(Action a) { nextFrame.Add(a); }

		// Forgets every object, the scene, time, input and pending work.
		public static void Reset()
		{
			objects.Clear(); nextFrame.Clear(); coroutines.Clear(); destroys.Clear(); loads.Clear(); toAwake.Clear();
			time = 0; frame = 0; building = 0; inFrame = false; pendingLevel = null; QuitRequested = false;
			Time.timeScale = 1; Time.deltaTime = 1 / 30f;
			Input.Reset(); GUILayout.Reset(); Random.Reset();
			AudioListener.volume = 1; Screen.sleepTimeout = 0; QualitySettings.currentLevel = QualityLevel.Good;
			// Scripts parse and print numbers with '.' as the decimal point.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		// What Application.LoadLevel does: drops the scene's objects (but DontDestroyOnLoad ones) and
		// builds the named scene; called during a frame, at the end of that frame.
		public static void LoadLevel(string name)
		{
			if (!Known(name)) return;
			if (inFrame) pendingLevel = name;
			else
			{
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow(go);
				Build(scenes[name]);
			}
		}

		internal static AsyncOperation LoadAdditiveAsync(string name)
		{
			if (!Known(name)) return null;
			AsyncOperation op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}

		static bool Known(string name)
		{
			if (scenes.ContainsKey(name)) return true;
			Out.WriteLine("error: Level '" + name + "' couldn't be loaded because it is not registered");
			return false;
		}

		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds * 30 - 1e-3); n > 0 && !QuitRequested; n--) Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			frame++;
			Time.deltaTime = 1 / 30f * Time.timeScale;
			time += Time.deltaTime;
			Input.Advance();

			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in actions) Run(a);

			foreach (AsyncOperation op in loads.ToArray())
			{
				op.step++;
				if (op.step < 4) { op.progress = (float)(op.step * 0.3); continue; }
				loads.Remove(op);
				Build(scenes[op.scene]);
				op.progress = 1;
				op.isDone = true;
			}

			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all) if (Live(b)) Wake(b);
			foreach (MonoBehaviour b in all)
				if (Live(b) && b.enabled && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in all) if (Live(b) && b.enabled && b.started) Call(b, "Update");

			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.active) c.done = true;
				else if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);

			GUILayout.BeginPass();
			foreach (MonoBehaviour b in all) if (Live(b) && b.enabled) Call(b, "OnGUI");
			GUILayout.EndPass();

			for (int i = 0; i < destroys.Count; i++)
				if (destroys[i].Value <= time + 1e-6)
				{
					Object o = destroys[i].Key;
					destroys.RemoveAt(i--);
					DestroyNow(o);
				}

			inFrame = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
			Input.Clear();
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.active; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour b) all.Add(b);
			return all;
		}

		// ---- objects ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static GameObject GameObjectOf(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		// Takes go (with children) out of the scene: it is a prefab now.
		public static GameObject Prefab(GameObject go)
		{
			go.transform.SetParent(null);
			MarkPrefab(go);
			return go;
		}

		internal static void MarkPrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.prefab = true; objects.Remove(g); }
		}

		// A scene object by name or path A/B/C, active or not.
		public static GameObject FindAny(string path) { return Find(path, true); }

		// A path matches the end of an object's hierarchy path; a leading '/' anchors it at the root.
		internal static GameObject Find(string path, bool inactiveToo)
		{
			bool anchored = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			return objects.Find(go => (inactiveToo || go.active) && Matches(go.transform, parts, anchored));
		}

		static bool Matches(Transform t, string[] parts, bool anchored)
		{
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts[i]) return false;
			return !anchored || t == null;
		}

		static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}

		internal static Component[] InChildren(GameObject go, Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject g in Tree(go))
				if (g.active) found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}

		internal static Component Add(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour b) Wake(b);
			return c;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			go.self = value;
			if (value && !go.prefab)
				foreach (GameObject g in Tree(go))
					foreach (Component c in g.components)
						if (c is MonoBehaviour b) Wake(b);
		}

		// Awake once the behaviour is on an active scene object; while a scene or a copy is being
		// built, after it is complete (so the values set on it are in place).
		static void Wake(MonoBehaviour b)
		{
			if (building > 0) toAwake.Add(b);
			else if (!b.awoken && !b.destroyed && !b.gameObject.prefab && b.gameObject.active)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static void Build(Action build)
		{
			building++;
			try { build(); }
			catch (Exception e) { Error(e); }
			finally { building--; }
			while (building == 0 && toAwake.Count > 0)
			{
				MonoBehaviour[] list = toAwake.ToArray();
				toAwake.Clear();
				foreach (MonoBehaviour b in list) Wake(b);
			}
		}

		// Instantiate: copies the object, its children and the field values of their components;
		// references into the copied hierarchy point to the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = GameObjectOf(original);
			Dictionary<object, object> map = new Dictionary<object, object>();
			Build(() =>
			{
				GameObject copy = CopyTree(source, null, map);
				foreach (KeyValuePair<object, object> pair in map)
					if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
				copy.name = source.name + "(Clone)";
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			});
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { layer = source.layer, tag = source.tag, self = source.self };
			go.transform.SetParent(parent);
			map[source] = go;
			map[source.transform] = go.transform;
			for (int i = 1; i < source.components.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
				c.owner = go;
				go.components.Add(c);
				map[source.components[i]] = c;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			foreach (Component c in go.components) if (c is MonoBehaviour b) Wake(b);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && CopyValue(f.GetValue(from), map, out object value)) f.SetValue(to, value);
		}

		// Values the engine keeps in a copy: plain values, objects (mapped), arrays and lists of them.
		// Anything else keeps the copy's own initial value.
		static bool CopyValue(object v, Dictionary<object, object> map, out object copy)
		{
			copy = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			if (v is Object o) { if (map.TryGetValue(o, out object m)) copy = m; return true; }
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { CopyValue(a.GetValue(i), map, out object e); n.SetValue(e, i); }
				copy = n;
				return true;
			}
			if (v is IList list && v.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) { CopyValue(e, map, out object x); n.Add(x); }
				copy = n;
				return true;
			}
			return false;
		}

		// Destroy: at the end of the frame, or of the first frame after the delay (game time).
		internal static void Destroy(Object o, float delay)
		{
			if (!Object.IsNull(o)) destroys.Add(new KeyValuePair<Object, double>(o, time + delay));
		}

		static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			if (o is GameObject go)
			{
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
				go.transform.SetParent(null);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (o is Component c && !(o is Transform))
			{
				if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		// ---- messages and callbacks ----

		static MethodInfo Callback(Type type, string name)
		{
			if (!callbacks.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, Members, null, Type.EmptyTypes, null);
				callbacks[(type, name)] = m;
			}
			return m;
		}

		static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Callback(b.GetType(), name);
			if (m != null) Invoke(b, m, null);
		}

		// Calls m; a returned IEnumerator runs as a coroutine; an exception is logged.
		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (Exception e) { Error(e); }
		}

		// SendMessage: every behaviour of the object with a method of that name (any visibility,
		// 0 or 1 parameter). Text from the player is converted to the parameter's type.
		internal static void Send(GameObject go, string name, object value, bool hasValue, bool require)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				MethodInfo m = Receiver(b.GetType(), name, hasValue);
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type t = ps[0].ParameterType;
					object v = value;
					if (v == null && t.IsValueType) v = Activator.CreateInstance(t);
					else if (v != null && !t.IsInstanceOfType(v) && v is IConvertible) v = Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
					args = new[] { v };
				}
				Invoke(b, m, args);
			}
			if (!received && require) Out.WriteLine("error: SendMessage " + name + " has no receiver");
		}

		static MethodInfo Receiver(Type type, string name, bool hasValue)
		{
			MethodInfo best = null;
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Members))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && n <= 1 && (best == null || (n == 1) == hasValue && (best.GetParameters().Length == 1) != hasValue))
						best = m;
				}
			return best;
		}

		static void Run(Action a)
		{
			try { a(); }
			catch (Exception e) { Error(e); }
		}

		internal static void Error(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Out.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
		}

		// ---- coroutines ----

		// Runs the routine to its first yield now, the rest in later frames.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.active)
			{
				Out.WriteLine("error: Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Error(e); c.done = true; return; }
			c.wait = c.routine.Current;
			c.frame = frame;
			if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
		}

		// null and anything else: the next frame; WaitForSeconds: game time; AsyncOperation: when done;
		// a Coroutine: when it ends.
		static bool Ready(Coroutine c)
		{
			if (frame <= c.frame) return false;
			switch (c.wait)
			{
				case WaitForSeconds _: return time >= c.until - 1e-6;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation
	{
		internal string scene;
		internal int step;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
