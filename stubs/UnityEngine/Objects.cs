// Stand-in for the Unity engine (not the engine): objects, components and the life of a script, without rendering.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static void Destroy(Object o)
		{
			if (!o) return;
			// Destroy takes effect at once here, removing the object and its children together
			// with their pending invokes and coroutines, whereas Unity defers it to the end of the
			// frame. A destroyed component is only flagged and stays in its object's list, while
			// Unity removes it.
			o.destroyed = true;
			if (o is GameObject g)
				foreach (var d in Engine.objects.Where(x => x.transform.Under(g.transform)).ToArray()) {
					d.destroyed = true;
					Engine.objects.Remove(d);
					Engine.invokes.RemoveAll(c => c.b.gameObject == d);
					Engine.cos.RemoveAll(c => c.b.gameObject == d);
				}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> comps = new List<Component>();
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Engine.SyncAll();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Attach(new T());
			(c as Behaviour)?.Sync();
			return c;
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

		/// <summary>
		/// Only plain names match here, whereas Unity's Find also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field here: setting it keeps localPosition, so the world position moves, whereas
		/// Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 right => rotation * new Vector3(1, 0, 0);

		public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);

		internal bool Under(Transform t) => this == t || (parent != null && parent.Under(t));
	}

	public class Behaviour : Component
	{
		bool on, isEnabled = true;
		internal bool awoken, started;

		public bool enabled { get => isEnabled; set { isEnabled = value; Sync(); } }
		public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;

		internal void Sync()
		{
			if (!awoken) {
				if (Engine.building || !gameObject.activeInHierarchy) return;
				awoken = true;
				Engine.Send(this, "Awake");
			}
			if (!gameObject.activeInHierarchy) Engine.cos.RemoveAll(c => c.b == this);
			if (on == isActiveAndEnabled) return;
			on = !on;
			Engine.Send(this, on ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) => InvokeRepeating(method, time, -1);
		public void InvokeRepeating(string method, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Call { b = this, method = method, at = Time.time + time, every = repeatRate });

		public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Method(GetType(), method).Invoke(this, null));
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Co { b = this, it = routine });

		public static void print(object message) => Debug.Log(message);
	}
}
