// Stand-in for the Unity engine (not the engine): the frame loop, scenes and the engine's static services, for a host to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour b; public string method; public float at, every; }
		internal class Co { public MonoBehaviour b; public IEnumerator it; public float at; public int next; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> labels = new List<string>();
		public static string scene;
		internal static string pending;
		internal static bool building;
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<Co> cos = new List<Co>();
		static int frame;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Register(string name, Action build) => builders[name] = build;

		public static void Load(string name)
		{
			foreach (var g in objects.ToArray()) Object.Destroy(g);
			invokes.Clear();
			cos.Clear();
			inside.Clear();
			pending = null;
			scene = name;
			building = true;
			builders[name]();
			building = false;
			SyncAll();
		}

		public static void Frame()
		{
			frame++;
			// Every frame lasts exactly 0.02 s of game time times timeScale, whereas Unity's
			// deltaTime follows the real time between frames.
			Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			// FixedUpdate runs exactly once per frame here; Unity runs it zero or several times
			// per frame on its own fixed step.
			if (Time.timeScale > 0) { Each("FixedUpdate"); Triggers(); }
			Each("Update");
			foreach (var c in invokes.ToArray())
				if (c.at <= Time.time && invokes.Contains(c)) {
					if (c.every < 0) invokes.Remove(c); else c.at += c.every;
					Send(c.b, c.method);
				}
			foreach (var c in cos.ToArray())
				if (c.next <= frame && c.at <= Time.time && cos.Contains(c)) Step(c);
			foreach (var a in Live().OfType<Animator>().Where(a => a.isActiveAndEnabled))
				foreach (var b in a.gameObject.comps.ToArray()) Send(b, "OnAnimatorIK", 0);
			labels.Clear();
			Each("OnGUI");
			if (pending != null) Load(pending);
		}

		public static void StartAll()
		{
			foreach (var b in Live())
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
		}

		internal static void SyncAll()
		{
			foreach (var g in objects.ToArray())
				foreach (var b in g.comps.OfType<Behaviour>().ToArray()) b.Sync();
		}

		static Behaviour[] Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Behaviour>()).ToArray();

		static void Each(string message)
		{
			foreach (var b in Live())
				if (b.isActiveAndEnabled) Send(b, message);
		}

		/// <summary>
		/// Only box triggers are checked here, against the centres of non-trigger colliders with an
		/// axis-aligned test, and only OnTriggerEnter is sent. Unity tests the full shapes, needs a
		/// Rigidbody on one side and also sends OnTriggerStay and OnTriggerExit.
		/// </summary>
		static void Triggers()
		{
			var cols = Live().OfType<Collider>().Where(c => c.enabled).ToArray();
			foreach (var t in cols.OfType<BoxCollider>().Where(t => t.isTrigger))
				foreach (var c in cols.Where(c => !c.isTrigger)) {
					var d = c.transform.position - t.transform.position;
					if (Math.Abs(d.x) > t.size.x / 2 || Math.Abs(d.y) > t.size.y / 2 || Math.Abs(d.z) > t.size.z / 2)
						inside.Remove((c, t));
					else if (inside.Add((c, t))) {
						foreach (var b in t.gameObject.comps.ToArray()) Send(b, "OnTriggerEnter", c);
						foreach (var b in c.gameObject.comps.ToArray()) Send(b, "OnTriggerEnter", t);
					}
				}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		internal static void Send(object target, string message, params object[] args)
		{
			var m = Method(target.GetType(), message);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		internal static void Step(Co c)
		{
			bool more;
			try { more = c.it.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); more = false; }
			cos.Remove(c);
			if (!more) return;
			c.next = frame + 1;
			// Only WaitForSeconds delays a coroutine here; any other yielded value resumes it on
			// the next frame, whereas Unity waits for a yielded nested coroutine to finish.
			c.at = c.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			cos.Add(c);
		}
	}

	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, time, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		/// <summary>
		/// PlayerPrefs keeps only ints, and only in memory for this process, whereas Unity also
		/// stores floats and strings and saves them to disk.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Input
	{
		public static bool touch;
		public static KeyCode keyUp;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// The button number is ignored, so every button reads as held while touch is set, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => touch;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	public static class Random
	{
		public static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Application
	{
		public static bool quit;
		/// <summary>
		/// The named scene is built in full at the end of the current Frame, not loaded in the
		/// background over several frames as in Unity.
		/// </summary>
		public static void LoadLevelAsync(string name) => Engine.pending = name;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() => quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void Label(Rect position, string text, GUIStyle style) => Engine.labels.Add(text);
	}

	public class GUIStyle { }

	public static class Screen
	{
		public static int width = 1024, height = 768, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera);
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum KeyCode { None, Escape }
	public enum AvatarIKGoal { LeftHand }
}
