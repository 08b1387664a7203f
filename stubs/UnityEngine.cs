// Stand-in for the Unity 4 engine (namespace UnityEngine), which no registry serves. It holds only the
// members the game's scripts call, in their Unity 4 spelling, plus what the host (example/) needs to
// build scenes and run frames. It does the engine's work for those members: objects, hierarchy,
// transforms, messages, frames, prefabs, spheres for collisions, scene loads, saved prefs. It renders
// nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal virtual bool destroyed { get; set; }

		static bool Alive(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		// Copies the whole hierarchy; references inside the copy that point into the original point at
		// their copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine)) f.SetValue(c, mine);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, active = src.active };
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components.Skip(1))
			{
				// Each component is a shallow copy: every field, private ones too, carries over,
				// and arrays, lists and other non-engine references are shared with the original.
				// Unity copies only serialized fields and gives the clone its own arrays and
				// lists.
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go;
				if (k is MonoBehaviour b) b.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (var child in src.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
			return go;
		}

		// Removed at the end of the frame.
		public static void Destroy(Object o)
		{
			// Only a GameObject is queued. A component passed here is ignored, unlike Unity, which
			// removes that component at the end of the frame.
			if (o is GameObject go) Engine.dying.Add(go);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		static IEnumerable<GameObject> Active => Engine.objects.Where(o => o.activeInHierarchy);
		/// <summary>
		/// Compares the whole name only. Unity also accepts a path such as Parent/Child.
		/// </summary>
		public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// A tag that nothing uses gives null here, and an empty array below. Unity throws for a
		/// tag that is not defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Active.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool destroyed => gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// The host sets parents while it builds a scene; local values stay as they are.
		public Transform parent
		{
			get => parentTransform;
			// Unity's parent setter keeps the world position and rotation and recomputes the local
			// ones. This one keeps localPosition and localRotation, so the world pose moves with
			// the new parent.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}

	public class Camera : Behaviour { }

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		/// <summary>
		/// propertyName is ignored and every call sets the main texture offset, while Unity sets
		/// whichever texture property is named.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// Only sets the flag, and nothing clears it. Unity's isPlaying turns false when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
	}

	// A sphere of the radius the scene gives.
	public class Collider : Behaviour
	{
		public float radius = 1;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0, 0, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static float Angle(Vector2 a, Vector2 b) => Vector3.Angle(new Vector3(a.x, a.y, 0), new Vector3(b.x, b.y, 0));
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public float magnitude => MathF.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1e-6f ? this * (1 / magnitude) : zero;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(Dot(a.normalized, b.normalized), -1f, 1f)) * Mathf.Rad2Deg;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Y, then X, then Z as the engine composes Euler angles: Euler(x, y, z) = Y(y) * X(x) * Z(z).
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2;
			return new Quaternion(axis.x * MathF.Sin(h), axis.y * MathF.Sin(h), axis.z * MathF.Sin(h), MathF.Cos(h));
		}

		public static Quaternion Euler(Vector3 e) => Axis(Vector3.up, e.y) * Axis(Vector3.right, e.x) * Axis(Vector3.forward, e.z);

		// Read back in 0..360, rounded to a thousandth of a degree.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 r = this * Vector3.right, u = this * Vector3.up, f = this * Vector3.forward;
				float ax = MathF.Asin(Math.Clamp(-f.y, -1f, 1f));
				bool gimbal = MathF.Abs(f.y) > 0.9999f;
				float ay = gimbal ? MathF.Atan2(-r.z, r.x) : MathF.Atan2(f.x, f.z);
				float az = gimbal ? 0 : MathF.Atan2(r.y, u.y);
				return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
			}
		}

		static float Wrap(float radians) => ((MathF.Round(radians * Mathf.Rad2Deg, 3) % 360) + 360) % 360;

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized, u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0)
			{
				s = MathF.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				s = MathF.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				s = MathF.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = MathF.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				float theta = MathF.Acos(dot);
				wa = MathF.Sin(wa * theta) / MathF.Sin(theta);
				wb = MathF.Sin(wb * theta) / MathF.Sin(theta);
			}
			var q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Abs(float f) => MathF.Abs(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random(0);
		static int seedValue;
		public static int seed { get => seedValue; set { seedValue = value; random = new System.Random(value); } }
		public static float value => (float)random.NextDouble();
	}

	// A fixed frame of 1/60 s, scaled.
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60f;
	}

	// The device's tilt, set by the host.
	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.nextLevel = name;
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	// The host's side of the engine: the scenes it can build by name, and the frame loop.
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> dying = new HashSet<GameObject>();
		internal static string nextLevel;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Objects => objects;

		// Takes an object and its children out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		// Every scene object goes and the named scene is built; statics stay.
		public static void Load(string name)
		{
			foreach (var o in objects) o.destroyed = true;
			objects.Clear();
			dying.Clear();
			touching.Clear();
			nextLevel = null;
			Application.loadedLevelName = name;
			scenes[name]();
		}

		// The host's input (a touch) comes after Start and before Update, as the touch library's own
		// Update would.
		public static void Frame(Action input = null)
		{
			Physics();
			foreach (var b in Behaviours())
				if (Live(b) && !b.started) { b.started = true; Send(b, "Start", null); }
			input?.Invoke();
			foreach (var b in Behaviours()) if (Live(b) && b.started) Send(b, "Update", null);
			foreach (var b in Behaviours()) if (Live(b) && b.started) Send(b, "LateUpdate", null);
			foreach (var go in dying.ToArray()) Remove(go);
			dying.Clear();
			if (nextLevel != null) Load(nextLevel);
		}

		static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Remove(GameObject go)
		{
			// Objects removed here or by Load get no OnDisable or OnDestroy message, unlike Unity,
			// which sends both.
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent = null;
			foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
		}

		// Moves rigidbodies; two enabled colliders, one of them with a rigidbody, that begin to overlap
		// both get OnCollisionEnter with the other object.
		static void Physics()
		{
			foreach (var go in objects.Where(o => o.activeInHierarchy && o.rigidbody != null))
				go.transform.position += go.rigidbody.velocity * Time.deltaTime;
			var colliders = objects.Select(o => o.collider).Where(c => c != null && Live(c)).ToArray();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.rigidbody == null && b.rigidbody == null) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						Collide(a.gameObject, b.gameObject);
						Collide(b.gameObject, a.gameObject);
					}
				}
		}

		static void Collide(GameObject go, GameObject other)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				if (Live(b)) Send(b, "OnCollisionEnter", new Collision { gameObject = other });
		}

		// An exception in one script is logged and the frame goes on.
		static void Send(MonoBehaviour b, string message, object argument)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(b, argument == null ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
	}
}
