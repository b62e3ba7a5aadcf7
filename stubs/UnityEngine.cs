// A plain stand-in for the Unity engine, not the engine: only what the scripts call, plus Host,
// the frame loop, scene loading and contacts that let them run. Physics is not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		// The texts that the last OnGUI pass drew.
		public static readonly List<string> Drawn = new List<string>();
		static int frame;
		internal static readonly List<(MonoBehaviour b, string m, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(IEnumerator r, float due, int frame)> routines = new List<(IEnumerator, float, int)>();

		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				Time.time = ++frame * Time.deltaTime;
				MonoBehaviour a;
				// Awake comes at the start of the next Frame call, to active objects only, even
				// when the behaviour is disabled, where Unity sends it during AddComponent on an
				// active object.
				while ((a = Live(true).FirstOrDefault(b => !b.awoke)) != null)
				{
					a.awoke = true;
					Send(a, "Awake");
					if (a.enabled) Send(a, "OnEnable");
				}
				foreach (var b in Live()) if (b.awoke && !b.started) { b.started = true; Send(b, "Start"); }
				// FixedUpdate runs exactly once per frame here, just before Update, where Unity
				// may run it zero or several times in a frame.
				Each("FixedUpdate");
				Each("Update");
				foreach (var i in invokes.ToArray()) if (i.due <= Time.time) { invokes.Remove(i); Send(i.b, i.m); }
				foreach (var r in routines.ToArray()) if (r.frame < frame && r.due <= Time.time) { routines.Remove(r); Step(r.r); }
				Drawn.Clear();
				Each("OnGUI");
			}
		}

		// Delivers a contact between two objects, as the physics would.
		public static void Contact(GameObject a, GameObject b)
		{
			if (Physics.GetIgnoreLayerCollision(a.layer, b.layer)) return;
			a.SendMessage("OnCollisionEnter", new Collision { transform = b.transform });
			b.SendMessage("OnCollisionEnter", new Collision { transform = a.transform });
		}

		internal static void Load(string name)
		{
			// Old objects are dropped without OnDisable or OnDestroy, which Unity sends when a
			// scene unloads.
			Objects.Clear();
			invokes.Clear();
			routines.Clear();
			Scenes[name]();
		}

		static IEnumerable<MonoBehaviour> Live(bool disabled = false) => Objects.ToArray().Where(o => o.activeInHierarchy)
			.SelectMany(o => o.comps.OfType<MonoBehaviour>().ToArray()).Where(b => disabled || b.enabled);

		static void Each(string method)
		{
			foreach (var b in Live()) if (b.started) Send(b, method);
		}

		internal static void Send(object target, string method, params object[] args)
		{
			foreach (var m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == method) { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); return; }
		}

		internal static void Step(IEnumerator r)
		{
			if (r.MoveNext()) routines.Add((r, Time.time + ((r.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		internal static void Toggle(GameObject g, bool on)
		{
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToArray()) if (b.awoke && b.enabled) Send(b, on ? "OnEnable" : "OnDisable");
			foreach (var c in g.transform.children.ToArray()) if (c.gameObject.activeSelf) Toggle(c.gameObject, on);
		}
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Only null counts as false here, where Unity also counts a destroyed object as false.
		/// </summary>
		public static implicit operator bool(Object o) => o is object;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> comps = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => comps.OfType<T>().FirstOrDefault();
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Host.Toggle(this, value);
		}
		public void SendMessage(string method, object value)
		{
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) Host.Send(b, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public void StartCoroutine(IEnumerator routine) => Host.Step(routine);
	}

	// Position is the parent's position plus localPosition; the parent's rotation is not applied.
	public class Transform : Component, IEnumerable
	{
		Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles;
		public Vector3 position
		{
			get => p == null ? localPosition : p.position + localPosition;
			set => localPosition = p == null ? value : value - p.position;
		}
		public Quaternion rotation
		{
			get => Quaternion.Euler(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}
		public Transform parent
		{
			get => p;
			set
			{
				var world = position;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = world;
			}
		}
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d / d.magnitude * maxDistanceDelta;
		}
	}

	// A plain holder of Euler angles.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
		public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(
			(float)(-Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI),
			(float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0));
		/// <summary>
		/// Each Euler angle is interpolated on its own the shorter way round, where Unity blends
		/// the rotations as quaternions, so results differ when more than one axis turns.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			Vector3 e = a.eulerAngles, f = b.eulerAngles;
			return Euler(new Vector3(Turn(e.x, f.x, t), Turn(e.y, f.y, t), Turn(e.z, f.z, t)));
		}
		static float Turn(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp(t, 0, 1);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = default;
			if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)
				|| !uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, null, out uint v)) return false;
			if (htmlString.Length == 7) v = v << 8 | 255;
			color = new Color((v >> 24) / 255f, (v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f);
			return true;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 0.02 s every frame, so 50 frames make one second, where Unity measures the real
		/// time of each frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public enum LogType { Log }

	public static class Debug
	{
		public static void Log(object message) => Application.Log(message);
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Log(object message)
		{
			Console.WriteLine(message);
			logMessageReceived?.Invoke(message + "", "", LogType.Log);
		}
		public static string loadedLevelName { get; private set; }
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.Load(name);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color fogColor;
		public static float fogDensity;
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static (int, int) Pair(int layer1, int layer2) => (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) ignored.Add(Pair(layer1, layer2));
			else ignored.Remove(Pair(layer1, layer2));
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));
	}

	public static class GUI
	{
		/// <summary>
		/// Records the text and draws nothing, where Unity draws the label in the given rectangle.
		/// </summary>
		public static void Label(Rect position, string text) => Host.Drawn.Add(text);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Material : Object { }
	public class AudioClip : Object { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class Collision { public Transform transform; }
	public class Collider : Component { public bool enabled = true; }

	public class Light : Behaviour
	{
		public float intensity;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only a flag: no sound plays, and isPlaying stays true until Stop, where Unity clears it
		/// when a clip that does not loop ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	// The triggers set are kept, so one can see that a trigger was set.
	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float maxAngularVelocity = 7;
		public Vector3 angularVelocity;
		// Torque times the fixed step, with no mass or inertia; the speed stays within maxAngularVelocity.
		public void AddRelativeTorque(float x, float y, float z)
		{
			if (isKinematic) return;
			var v = angularVelocity + new Vector3(x, y, z) * Time.deltaTime;
			angularVelocity = v.magnitude > maxAngularVelocity ? v * (maxAngularVelocity / v.magnitude) : v;
		}
	}
}

namespace UnityEngine.UI
{
	public class CanvasScaler : Behaviour { }
	public class GraphicRaycaster : Behaviour { }
	public class Text : Behaviour
	{
		public string text;
	}
}
