// Stand-in for the engine's built-in components and assets (UnityEngine). Nothing is drawn or
// heard: each keeps the state the scripts read. Clips are blank and last one second, so that
// animations and sounds end (looping ones keep playing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each component only keeps plain state. Engine.Frame calls Animation.Step once a frame, which
	/// runs the enabled animation states and the sources in AudioSource.Playing. Physics.Step moves
	/// bodies and agents and sends trigger entries. Every collider is a box around its transform.
	/// </summary>
	public class Texture : Object { }
	public class AudioClip : Object { public float length = 1; }
	public class AnimationClip : Object { public float length = 1; }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		/// <summary>
		/// Only the _MainTex property is kept and any other name is ignored, where Unity sets
		/// whatever texture property the shader has.
		/// </summary>
		public void SetTexture(string property, Texture texture) { if (property == "_MainTex") mainTexture = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class TrailRenderer : Renderer { public float time, startWidth, endWidth; }
	public class ParticleRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, farClipPlane = 1000;
		public float[] layerCullDistances = new float[32];
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		float left;
		public bool isPlaying { get { return left > 0; } }
		public void Play() { left = loop ? float.MaxValue : (clip != null ? clip.length : 1); Playing.Add(this); }
		public void Stop() { left = 0; }
		/// <summary>
		/// Both overloads do nothing, where Unity plays the clip once from a temporary source at
		/// the position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
		internal static readonly HashSet<AudioSource> Playing = new HashSet<AudioSource>();
		internal void Step(float dt) { left -= dt * Math.Abs(pitch); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend, Additive }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public bool enabled;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		public float normalizedSpeed { get { return speed / length; } set { speed = value * length; } }
		/// <summary>
		/// Empty, so every part of the model animates, where Unity limits the state to the given
		/// transform and its children.
		/// </summary>
		public void AddMixingTransform(Transform mix) { }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationCullingType cullingType;
		public WrapMode wrapMode;
		public AnimationClip clip;
		/// <summary>The clip plays from its start each time the object becomes active.</summary>
		public bool playAutomatically = true;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// A name with no clip gets a new one-second state here, where Unity's indexer
				// returns null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }

		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.enabled; }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		/// <summary>Starts the clip from its start (its end at a negative speed) and stops the others on its layer.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values) if (o.layer == s.layer && o != s) o.enabled = false;
			s.time = s.speed < 0 ? s.length : 0;
			s.enabled = true;
			All.Add(this);
			// Always true, where Unity returns false when no clip of that name exists.
			return true;
		}
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		/// <summary>A clip that is already playing goes on; another starts.</summary>
		public void CrossFade(string name, float fadeLength) { if (!IsPlaying(name)) Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }

		internal static readonly HashSet<Animation> All = new HashSet<Animation>();
		/// <summary>Runs the clips one frame on; a clip that is not looping ends at its length (at 0 backwards).</summary>
		internal static void Step(float dt)
		{
			foreach (Animation a in All.ToList())
			{
				if (a.destroyed) { All.Remove(a); continue; }
				foreach (AnimationState s in a.states.Values.Where(s => s.enabled))
				{
					s.time += dt * s.speed;
					WrapMode w = s.wrapMode;
					if (w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever && (s.speed < 0 ? s.time <= 0 : s.time >= s.length)) { s.enabled = false; s.time = 0; }
				}
			}
			foreach (AudioSource a in AudioSource.Playing.ToList())
			{
				a.Step(dt);
				if (!a.isPlaying) AudioSource.Playing.Remove(a);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		/// <summary>An axis-aligned box around the transform: its centre offset and size.</summary>
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// The box follows position and scale but never rotation, unlike Unity's colliders, which
		/// turn with the transform.
		/// </summary>
		internal Vector3 Min { get { return transform.position + center - Vector3.Scale(size, transform.lossyScale) * 0.5f; } }
		internal Vector3 Max { get { return transform.position + center + Vector3.Scale(size, transform.lossyScale) * 0.5f; } }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var r = (Rigidbody)t.gameObject.Find(typeof(Rigidbody));
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1;
		public bool sleeping;
		internal Vector3? restsAt;
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddForce(Vector3 force) { if (!isKinematic) { sleeping = false; velocity = velocity + force * (Time.deltaTime / mass); } }
		/// <summary>A push away from the point, falling off to nothing at the radius.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards)
		{
			Vector3 d = transform.position - (position - Vector3.up * upwards);
			float m = d.magnitude;
			if (m > radius) return;
			AddForce((m > 1e-4f ? d / m : Vector3.up) * (force * (1 - m / radius)));
		}
	}

	/// <summary>Moves its transform straight to its destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8, stoppingDistance, baseOffset;
		public bool updatePosition = true, updateRotation = true;
		public bool hasPath, pathPending, isPathStale;
		public Vector3 velocity;
		Vector3 target;
		bool stopped;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		/// <summary>A new destination sets a stopped agent moving again.</summary>
		public bool SetDestination(Vector3 point) { target = point; hasPath = true; stopped = false; return true; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }
		public void Stop() { stopped = true; velocity = Vector3.zero; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { stopped = false; }

		internal void Step(float dt)
		{
			if (!enabled || !hasPath || stopped || !gameObject.activeInHierarchy) { velocity = Vector3.zero; return; }
			// acceleration is ignored, so the agent goes at full speed from the first frame, where
			// Unity speeds it up.
			Vector3 from = transform.position, to = Vector3.MoveTowards(from, target, speed * dt);
			velocity = (to - from) / dt;
			if (updatePosition) transform.position = to;
			Vector3 ahead = new Vector3(target.x, from.y, target.z);
			if (updateRotation && (ahead - from).magnitude > 1e-3f) transform.LookAt(ahead);
			if (Vector3.Distance(to, target) <= Math.Max(stoppingDistance, 1e-3f)) { hasPath = false; velocity = Vector3.zero; }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled, non-trigger collider that the ray meets within the distance, on the mask's layers.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			direction.Normalize();
			float best = distance;
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				if (Meets(origin, direction, c.Min, c.Max, out t) && t <= best)
				{
					best = t;
					hit.collider = c; hit.distance = t; hit.point = origin + direction * t;
				}
			}
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Raycast(origin, direction, out hit, distance, ~(1 << 2));
		}

		static IEnumerable<Collider> Colliders()
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		/// <summary>A ray that starts inside a box, or runs along one of its faces, does not meet it.</summary>
		static bool Meets(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = 0, far = float.MaxValue;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			t = 0;
			if (Enumerable.Range(0, 3).All(i => oo[i] > lo[i] && oo[i] < hi[i])) return false;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-8f) { if (oo[i] <= lo[i] || oo[i] >= hi[i]) return false; continue; }
				float a = (lo[i] - oo[i]) / dd[i], b = (hi[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return near <= far;
		}

		/// <summary>A body moves by its velocity and falls under gravity onto the top of the highest
		/// static collider (one with no body) below it: there a falling body comes to rest, and one
		/// already on it goes on along it.</summary>
		static void Fall(Rigidbody r, float dt, Lazy<List<Collider>> solid)
		{
			if (r.restsAt == r.transform.position && r.velocity == Vector3.zero) return;
			r.restsAt = null;
			if (r.useGravity) r.velocity = r.velocity - Vector3.up * (9.81f * dt);
			Vector3 from = r.transform.position, to = from + r.velocity * dt;
			if (r.velocity.y < 0)
				foreach (Collider c in solid.Value)
				{
					Vector3 min = c.Min, max = c.Max;
					if (from.x < min.x || from.x > max.x || from.z < min.z || from.z > max.z) continue;
					if (max.y <= from.y + 1e-3f && max.y >= to.y) { to.y = max.y; r.velocity = from.y > max.y + 1e-3f ? Vector3.zero : new Vector3(r.velocity.x, 0, r.velocity.z); r.restsAt = to; }
				}
			r.transform.position = to;
		}

		static readonly HashSet<KeyValuePair<Collider, Collider>> inside = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>Moves bodies and agents, then sends OnTriggerEnter to a trigger that another collider has come into.</summary>
		internal static void Step(float dt)
		{
			List<Collider> all = Colliders().ToList();
			var solid = new Lazy<List<Collider>>(() => all.Where(c => !c.isTrigger && c.attachedRigidbody == null).ToList());
			foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToList())
				{
					if (c is Rigidbody r && !r.isKinematic && !r.sleeping) Fall(r, dt, solid);
					if (c is NavMeshAgent a) a.Step(dt);
				}
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider trigger in all.Where(c => c.isTrigger))
				foreach (Collider other in all)
				{
					if (other == trigger || other.transform.IsChildOf(trigger.transform)) continue;
					Vector3 a0 = trigger.Min, a1 = trigger.Max, b0 = other.Min, b1 = other.Max;
					if (a0.x > b1.x || b0.x > a1.x || a0.y > b1.y || b0.y > a1.y || a0.z > b1.z || b0.z > a1.z) continue;
					var pair = new KeyValuePair<Collider, Collider>(trigger, other);
					now.Add(pair);
					// Only the trigger's object gets OnTriggerEnter, and neither collider needs a
					// Rigidbody. Unity also tells the other object, needs a Rigidbody on one of
					// the two, and sends OnTriggerStay and OnTriggerExit as well.
					if (!inside.Contains(pair)) trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
				}
			inside.Clear();
			inside.UnionWith(now);
		}
	}

	/// <summary>No Android here: a call is only logged.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void CallStatic(string method, params object[] args) { Engine.Output("android: " + className + "." + method); }
		public T GetStatic<T>(string field) where T : class
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field) : null;
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
