// Stand-in for the engine's player loop (UnityEngine): life cycle, frames, coroutines, messages,
// scene building with blank placeholders for what the scenes' art and inspector would hold.
// The host (start/) registers its scene table in Scenes and calls Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Frame runs its steps in a fixed order: pending scene loads, Start for newly awoken scripts,
	/// FixedUpdate, Physics.Step, Update, ready coroutines, LateUpdate and Animation.Step. It then
	/// moves the clock on, runs due timers and carries out queued destroys. LoadScene holds Awake
	/// back (awakeNow false) while the table's build runs and unset references are filled. It then
	/// awakes each new root tree. Callbacks and messages are found by reflection and cached by type
	/// and name in methods.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>The host's scene table: a scene's name and what makes its objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Everything the player would see logged: scene loads, log lines, alerts.</summary>
		public static Action<string> Output = delegate { };
		/// <summary>The placeholders in the slots of one array stand on a grid over the ground: ten
		/// slots a row, SlotSpacing apart in x, rows RowSpacing apart in z, seven rows (0 to 495 in x,
		/// 0 to 450 in z); slots past the 70th lie again over the same grid, moved 20 in x and 25 in
		/// z. Each array's grid is moved a little from the one before it (a few units in x and z,
		/// repeating after 56 arrays), so that two arrays' slots rarely meet.</summary>
		public const float SlotSpacing = 55, RowSpacing = 75;
		static int arrays;

		internal static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static bool awakeNow = true;
		static readonly List<Action> whenFilled = new List<Action>();

		/// <summary>For a scene's build: runs once the placeholders are in, before Awake.</summary>
		public static void WhenFilled(Action action) { whenFilled.Add(action); }

		/// <summary>Clears the objects, time, input and what is pending (the tests' fresh start).</summary>
		public static void Reset()
		{
			Objects.Clear(); awoken.Clear(); started.Clear(); destroyQueue.Clear();
			coroutines.Clear(); timers.Clear(); loads.Clear(); Scenes.Clear(); arrays = 0;
			Time.time = 0; Time.frameCount = 0; Input.Reset(); Application.quit = false;
			awakeNow = true;
		}

		internal static void Later(float t, Action action) { timers.Add(new KeyValuePair<float, Action>(Time.time + t, action)); }

		internal static AsyncOperation QueueLoad(string scene)
		{
			var op = new AsyncOperation();
			loads.Add(new KeyValuePair<string, AsyncOperation>(scene, op));
			return op;
		}

		/// <summary>Builds a scene of the table: its objects, the placeholders, then Awake.</summary>
		public static void LoadScene(string scene)
		{
			Action build;
			bool known = Scenes.TryGetValue(scene, out build);
			Output("load " + scene + (known ? "" : ": nothing to load"));
			if (!known) return;
			// Objects already loaded stay, where Unity's LoadScene in single mode destroys them
			// first.
			int before = Objects.Count;
			awakeNow = false;
			try
			{
				build();
				Fill(Objects.Skip(before).ToList());
				foreach (Action a in whenFilled.ToList()) a();
			}
			finally { awakeNow = true; whenFilled.Clear(); }
			foreach (GameObject go in Objects.Skip(before).Where(g => g.transform.parent == null).ToList())
				AwakeTree(go);
			Output("scene built: " + scene);
		}

		// ---- the placeholder rule ----

		static void Fill(List<GameObject> made)
		{
			for (int i = 0; i < made.Count; i++)
				foreach (Component c in made[i].components.ToList())
					if (!(c is Transform)) FillFields(c, made);
		}

		/// <summary>
		/// Null object fields and array slots get a made object here, where Unity leaves an
		/// unassigned reference null.
		/// </summary>
		static void FillFields(Component c, List<GameObject> made)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsNotSerialized || f.IsInitOnly) continue;
				Type t = f.FieldType;
				object v = f.GetValue(c);
				if (t == typeof(string)) { if (v == null) f.SetValue(c, ""); continue; }
				if (t.IsArray)
				{
					Type e = t.GetElementType();
					var a = (Array)v ?? Array.CreateInstance(e, 0);
					f.SetValue(c, a);
					if (!typeof(Object).IsAssignableFrom(e)) continue;
					arrays++;
					for (int i = 0; i < a.Length; i++)
						if ((Object)a.GetValue(i) == null)
						{
							Object p = Placeholder(c, f.Name + i, e, made);
							Transform at = p is GameObject pg ? pg.transform : IsGame(e) ? null : (p as Component)?.transform;
							if (at != null) at.position = new Vector3(SlotSpacing * (i % 10) + 20 * (i / 70) + 3 * (arrays % 7), 0, RowSpacing * (i / 10 % 7) + 25 * (i / 70) + 5 * (arrays % 56 / 7));
							a.SetValue(p, i);
						}
				}
				else if (typeof(Object).IsAssignableFrom(t) && (Object)v == null)
					f.SetValue(c, Placeholder(c, f.Name, t, made));
			}
		}

		static bool IsGame(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly; }

		static Object Placeholder(Component owner, string name, Type t, List<GameObject> made)
		{
			if (IsGame(t))
			{
				Component found = owner.gameObject.Find(t) ?? Objects.Where(g => !g.destroyed).Select(g => g.Find(t)).FirstOrDefault(x => x != null);
				if (found != null) return found;
				var host = new GameObject(t.Name);
				made.Add(host);
				return host.AddComponent(t);
			}
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				var go = new GameObject(name);
				go.transform.SetParent(owner.transform);
				go.transform.localPosition = Vector3.zero;
				made.Add(go);
				if (t == typeof(GameObject)) return go;
				if (t == typeof(Transform) || t == typeof(Component)) return go.transform;
				return go.AddComponent(t);
			}
			var asset = (Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}

		// ---- life cycle ----

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList()) Awake(c);
			foreach (Transform t in go.transform.children.ToList()) AwakeTree(t.gameObject);
		}

		internal static void Awake(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy || !awoken.Add(c)) return;
			Call(c, "Awake");
			if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToList())
			{
				if (on && c is Animation a && a.playAutomatically && a.clip != null) a.Play(a.clip.name);
				if (on) { if (!awoken.Contains(c)) { Awake(c); continue; } }
				else coroutines.RemoveAll(r => r.owner == c);
				if (c is Behaviour b && b.enabled && awoken.Contains(c)) Call(c, on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform t in go.transform.children.ToList())
				if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, on);
		}

		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static MethodInfo[] Methods(Type t, string name)
		{
			MethodInfo[] found;
			string key = t.FullName + ":" + name;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
					foreach (MethodInfo m in x.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
							list.Add(m);
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a no-value callback on a script, if it has one; an exception is logged.</summary>
		internal static void Call(Component c, string name)
		{
			MethodInfo m = Methods(c.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m != null) Invoke(c, m, null);
		}

		static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		// ---- messages ----

		static int Deliver(GameObject go, string name, object value, bool hasValue)
		{
			int n = 0;
			if (!go.activeInHierarchy) return 0;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo[] ms = Methods(c.GetType(), name);
				if (ms.Length == 0) continue;
				MethodInfo none = ms.FirstOrDefault(x => x.GetParameters().Length == 0);
				MethodInfo one = ms.FirstOrDefault(x => x.GetParameters().Length == 1);
				n++;
				if (hasValue && one != null)
				{
					Type p = one.GetParameters()[0].ParameterType;
					if (value == null ? !p.IsValueType : p.IsInstanceOfType(value)) Invoke(c, one, new[] { value });
					else Debug.LogError("SendMessage " + name + " of " + c.GetType().Name + " has wrong parameters: " + (value == null ? "null" : value.GetType().Name) + " for " + p.Name);
				}
				else if (none != null) Invoke(c, none, null);
				else Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": it requires a value and none was sent");
			}
			return n;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, bool require)
		{
			if (Deliver(go, name, value, hasValue) == 0 && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Broadcast(GameObject go, string name, object value, bool hasValue, bool require)
		{
			int n = 0;
			var all = new List<GameObject>();
			Tree(go, all);
			foreach (GameObject g in all) n += Deliver(g, name, value, hasValue);
			if (n == 0 && require) Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}

		static void Tree(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform t in go.transform.children) Tree(t.gameObject, all);
		}

		// ---- coroutines ----

		internal class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public Coroutine handle = new Coroutine();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner };
			r.stack.Push(e);
			coroutines.Add(r);
			Step(r);
			return r.handle;
		}

		static bool Ready(object wait)
		{
			if (wait is WaitForSeconds w) return Time.time >= w.until;
			if (wait is AsyncOperation op) return op.isDone;
			if (wait is Coroutine co) return co.done;
			return true;
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				bool more;
				try { more = r.stack.Peek().MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); }
				if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
				object y = r.stack.Peek().Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
				r.wait = y;
				return;
			}
			r.handle.done = true;
			coroutines.Remove(r);
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Live()
		{
			return Objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList())
				.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();
		}

		static void Phase(string name)
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, name);
		}

		/// <summary>Runs one frame of Time.deltaTime.</summary>
		public static void Frame()
		{
			foreach (var load in loads.ToList())
			{
				loads.Remove(load);
				LoadScene(load.Key);
				load.Value.isDone = true;
			}
			Input.BeginFrame();
			foreach (MonoBehaviour b in Live())
				if (awoken.Contains(b) && started.Add(b)) Call(b, "Start");
			// FixedUpdate runs exactly once a frame with the frame's deltaTime, where Unity runs
			// it zero or more times at its own fixed step.
			Phase("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Phase("Update");
			foreach (Routine r in coroutines.ToList())
			{
				if (!coroutines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { coroutines.Remove(r); continue; }
				if (Ready(r.wait)) Step(r);
			}
			Phase("LateUpdate");
			Animation.Step(Time.deltaTime);
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (var t in timers.Where(t => t.Key <= Time.time).ToList()) { timers.Remove(t); t.Value(); }
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
				// OnDestroy goes to every component, even one never awoken, and OnDisable is not
				// called first. Unity sends OnDisable to enabled behaviours and OnDestroy only
				// where the object was once active.
				foreach (Component c in go.components) { Call(c, "OnDestroy"); c.destroyed = true; }
				go.destroyed = true;
				go.transform.SetParent(null);
				Objects.Remove(go);
				coroutines.RemoveAll(r => r.owner.gameObject == go);
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
			else o.destroyed = true;
		}

		/// <summary>A clone's references into the original's hierarchy are pointed at the clone's own.</summary>
		internal static void Remap(Component c, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				object v = f.GetValue(c), n;
				if (v != null && !f.FieldType.IsValueType && map.TryGetValue(v, out n)) f.SetValue(c, n);
			}
		}
	}

	public class Coroutine
	{
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone;
	}
}
