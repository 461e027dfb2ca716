// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour. Objects live in Engine.Objects; Destroy removes them at the end of the frame, and
// a destroyed object then compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Equals here is plain reference equality, so a destroyed object does not Equals null,
		/// unlike with ==. Unity's Equals uses the same destroyed-aware comparison as ==.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Engine.Later(t, delegate { Engine.destroyQueue.Add(obj); });
		}

		/// <summary>Clones a GameObject (or a component's GameObject) with its components and children.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything but a GameObject or Component comes back as the same object, not a copy.
			// Unity's Instantiate clones any Object, assets such as materials included.
			if (source == null) return original;
			var map = new Dictionary<object, object>();
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) Engine.Remap(c, map);
			Engine.AwakeTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name, false);
			map[source] = go;
			map[source.transform] = go.transform;
			go.tag = source.tag; go.layer = source.layer; go.activeSelf = source.activeSelf;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.SetParent(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)c.CopyFields();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToList())
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>
		/// MemberwiseClone copies every field, private and non-serialized ones too. Unity's
		/// Instantiate copies only serialized fields.
		/// </summary>
		internal virtual object CopyFields() { return MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;
		/// <summary>Set by StaticBatchingUtility.Combine.</summary>
		public bool isStatic;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool awake)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, value);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (Engine.awakeNow) Engine.Awake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>An engine component the object lacks comes blank (missing art); a script type comes null.</summary>
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// Unity's GetComponent returns null when nothing matches. Here a missing non-script,
			// non-abstract type is added on the spot and returned.
			if (!typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		internal Component Find(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		/// <summary>Active objects only, this one first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			var list = new List<Component>();
			Collect(this, type, list);
			return list.ToArray();
		}
		static void Collect(GameObject go, Type type, List<Component> list)
		{
			if (!go.activeInHierarchy) return;
			list.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
			foreach (Transform t in go.transform.children) Collect(t.gameObject, type, list);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage(string method) { Engine.Send(this, method, null, false, true); }
		public void SendMessage(string method, object value) { Engine.Send(this, method, value, true, true); }
		public void SendMessage(string method, SendMessageOptions options) { Engine.Send(this, method, null, false, options == SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value, SendMessageOptions options) { Engine.Send(this, method, value, true, options == SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method) { Engine.Broadcast(this, method, null, false, true); }
		public void BroadcastMessage(string method, object value) { Engine.Broadcast(this, method, value, true, true); }
		public void BroadcastMessage(string method, SendMessageOptions options) { Engine.Broadcast(this, method, null, false, options == SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { Engine.Broadcast(this, method, value, true, options == SendMessageOptions.RequireReceiver); }

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no active object carries gives an empty array here. Unity throws when the
			// tag is not defined in its tag list.
			return Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }

		public void SendMessage(string method) { owner.SendMessage(method); }
		public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { owner.SendMessage(method, value, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { owner.BroadcastMessage(method, value, options); }
		public void BroadcastMessage(string method, SendMessageOptions options) { owner.BroadcastMessage(method, options); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (gameObject != null && gameObject.activeInHierarchy && Engine.awoken.Contains(this))
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }
	}
}
