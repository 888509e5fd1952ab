// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only what the game's scripts call. No engine runs here; Host plays its part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string object_name = "";

		public virtual string name { get => object_name; set => object_name = value; }

		// As in Unity, a destroyed object compares equal to null and is false as a bool.
		static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object o)
		{
			if (!Gone(o) && !Host.doomed.Contains(o))
				Host.doomed.Add(o);
		}

		/// <summary>
		/// Only a GameObject can be passed here. Unity's Instantiate also clones a component
		/// together with its object, but this cast throws for a component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Host.Clone((GameObject)original, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		/// <summary>
		/// Climbs to the root and marks it kept, whereas Unity applies DontDestroyOnLoad only to
		/// root objects and warns when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>A UI object is made with typeof(RectTransform) among the components.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Host.objects.Add(this);
			foreach (Type t in components.Where(t => t != typeof(RectTransform)))
				AddComponent(t);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (activeInHierarchy && !Host.building)
				Host.Wake(c);
			return c;
		}

		public GameObject gameObject => this;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Host.Propagate(this, !was, true);
		}

		/// <summary>
		/// Matches the whole name only; Unity's GameObject.Find also accepts a slash-separated
		/// path.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.Call(b, methodName, value);
		}

		/// <summary>
		/// options is ignored here; in Unity, SendMessageOptions.RequireReceiver makes a message
		/// that no component handles an error.
		/// </summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour b in transform.GetComponentsInChildren<MonoBehaviour>())
				Host.Call(b, methodName, null);
		}
	}

	public class Component : Object
	{
		internal bool engine_awoken, engine_started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>Self first, then descendants depth first; inactive objects are skipped.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			void Collect(Transform t)
			{
				if (!t.gameObject.activeInHierarchy)
					return;
				found.AddRange(t.gameObject.components.OfType<T>());
				foreach (Transform child in t.children.ToArray())
					Collect(child);
			}
			Collect(transform);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		public void BroadcastMessage(string methodName, SendMessageOptions options) => gameObject.BroadcastMessage(methodName, options);
	}

	public class Behaviour : Component
	{
		bool is_enabled = true;

		public bool enabled
		{
			get => is_enabled;
			set
			{
				if (value == is_enabled)
					return;
				is_enabled = value;
				if (engine_awoken && gameObject.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// As in Unity, the routine runs at once up to its first yield.
			if (routine.MoveNext())
				Host.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}

		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));

		public static void print(object message) => Debug.Log(message);
	}
}
