// Stand-in for the Unity engine's player loop, and the host's controls over it: Host runs frames
// (Start, FixedUpdate with rigidbody motion, Update, coroutines), messages, clones and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double fixed_time;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>One frame of 1/60 s.</summary>
		public static void Frame()
		{
			Input.NextFrame();
			Flush();
			if (SceneManager.pending != null)
				SceneManager.Load();
			foreach (MonoBehaviour b in Running())
				if (!b.engine_started)
				{
					b.engine_started = true;
					Call(b, "Start", null);
				}
			// Each frame counts as exactly 1/60 s times timeScale, whatever real time it takes,
			// unlike Unity, which measures the frame. At timeScale 1 and fixedDeltaTime 0.02,
			// FixedUpdate runs five times in every six frames.
			Time.deltaTime = Time.timeScale / 60f;
			for (fixed_time += Time.deltaTime; fixed_time >= Time.fixedDeltaTime - 1e-6; fixed_time -= Time.fixedDeltaTime)
			{
				foreach (MonoBehaviour b in Running().Where(b => b.engine_started))
					Call(b, "FixedUpdate", null);
				Move(Time.fixedDeltaTime);
			}
			foreach (MonoBehaviour b in Running().Where(b => b.engine_started))
				Call(b, "Update", null);
			// A coroutine steps once per frame after Update, whatever it yields, so a yielded wait
			// ends on the next frame. Unity would honour the wait.
			foreach (var c in coroutines.ToArray())
				if (!c.Key || !c.Key.gameObject.activeInHierarchy || !c.Value.MoveNext())
					coroutines.Remove(c);
			Flush();
		}

		/// <summary>Runs frames until that much unscaled time has passed.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++)
				Frame();
		}

		/// <summary>Input.GetKeyDown is true for the key in the next frame, GetKeyUp in the one after.</summary>
		public static void Press(KeyCode key) => Input.pending.Add(key);

		/// <summary>Sends the message to every active object, as the engine does on pause and quit.</summary>
		public static void SendAll(string message, object value)
		{
			foreach (GameObject g in objects.Where(g => g.activeInHierarchy).ToArray())
				g.SendMessage(message, value);
		}

		/// <summary>Ends every object and pending load, and sets time running again.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects.ToArray())
				Remove(g);
			coroutines.Clear();
			doomed.Clear();
			SceneManager.pending = null;
			Time.timeScale = 1f;
			quit = false;
		}

		static IEnumerable<MonoBehaviour> Running() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()
				.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);

		/// <summary>
		/// This only moves a body by its velocity and turns it by its angularVelocity. Unlike
		/// Unity, there is no gravity, drag or collision, even with useGravity set.
		/// </summary>
		static void Move(float dt)
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
			{
				rb.transform.position += rb.velocity * dt;
				float angle = rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg;
				if (angle > 0f)
					rb.transform.rotation = Quaternion.AngleAxis(angle, rb.angularVelocity * (1f / rb.angularVelocity.magnitude)) * rb.transform.rotation;
			}
		}

		internal static void Flush()
		{
			foreach (Object o in doomed.ToArray())
				if (o is GameObject g)
					Remove(g);
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			doomed.Clear();
		}

		internal static void Remove(GameObject g)
		{
			if (g.destroyed)
				return;
			g.transform.parent?.children.Remove(g.transform);
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			objects.Remove(g);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls a message method found by name, public or not, with no or one parameter.</summary>
		internal static void Call(Component c, string name, object value)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Wake(Component c)
		{
			if (!c.engine_awoken)
			{
				c.engine_awoken = true;
				Call(c, "Awake", null);
			}
			if (c is Behaviour b && b.enabled)
				Call(c, "OnEnable", null);
		}

		/// <summary>Awake and OnEnable, or OnDisable, down the objects whose activeInHierarchy changed.</summary>
		internal static void Propagate(GameObject g, bool active, bool root)
		{
			if ((!root && !g.activeSelf) || building)
				return;
			foreach (Component c in g.components.ToArray())
				if (active)
					Wake(c);
				else if (c.engine_awoken && c is Behaviour b && b.enabled)
					Call(c, "OnDisable", null);
			foreach (Transform child in g.transform.children.ToArray())
				Propagate(child.gameObject, active, false);
		}

		/// <summary>
		/// Copies a tree: names, tags, active flags, local poses and each component's fields. A
		/// reference into the copied tree is pointed at its copy; others are kept.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject Copy(GameObject from, Transform parent)
			{
				// The copy keeps the original's name, where Unity's Instantiate adds (Clone).
				var to = new GameObject(from.name, from.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
				to.tag = from.tag;
				to.activeSelf = from.activeSelf;
				map[from] = to;
				map[from.transform] = to.transform;
				pairs.Add((from.transform, to.transform));
				foreach (Component c in from.components.Where(c => !(c is Transform)))
				{
					Component copy = to.Attach((Component)Activator.CreateInstance(c.GetType(), true));
					map[c] = copy;
					pairs.Add((c, copy));
				}
				if (parent != null)
					to.transform.SetParent(parent, false);
				foreach (Transform child in from.transform.children)
					Copy(child.gameObject, to.transform);
				return to;
			}
			building = true;
			GameObject clone;
			try
			{
				clone = Copy(original, null);
			}
			finally
			{
				building = false;
			}
			foreach (var (from, to) in pairs)
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (t != typeof(Transform) || f.FieldType == typeof(Vector3) || f.FieldType == typeof(Quaternion))
							f.SetValue(to, Remap(f.GetValue(from), map));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeSelf)
				Propagate(clone, true, true);
			return clone;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			if (map.TryGetValue(value, out object copy))
				return copy;
			if (value is Array a)
			{
				var arr = (Array)a.Clone();
				for (int i = 0; i < arr.Length; i++)
					arr.SetValue(Remap(arr.GetValue(i), map), i);
				return arr;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					l.Add(Remap(item, map));
				return l;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			up = down;
			down = pending;
			pending = new HashSet<KeyCode>();
		}

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.SceneManagement
{
	using UnityEngine.Events;

	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string pending;
		static Scene active;
		static readonly List<string> seen = new List<string>();

		/// <summary>The host builds the scene's objects here; their Awake and OnEnable wait until it returns.</summary>
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>The load happens at the start of the next frame.</summary>
		public static void LoadScene(string name) => pending = name;

		public static Scene GetActiveScene() => active;

		internal static void Load()
		{
			string name = pending;
			pending = null;
			foreach (GameObject g in Host.objects.Where(g => g.transform.parent == null && !g.kept).ToArray())
				Host.Remove(g);
			if (!seen.Contains(name))
				seen.Add(name);
			// buildIndex is the order in which scene names were first loaded, not Unity's build
			// settings order; the first scene loaded gets 0.
			active = new Scene { name = name, buildIndex = seen.IndexOf(name) };
			var kept = Host.objects.ToArray();
			Host.building = true;
			try
			{
				sceneLoaded?.Invoke(active, LoadSceneMode.Single);
			}
			finally
			{
				Host.building = false;
			}
			foreach (GameObject g in Host.objects.Except(kept).Where(g => g.transform.parent == null && g.activeSelf).ToArray())
				Host.Propagate(g, true, true);
			foreach (GameObject g in kept.Where(g => g.activeInHierarchy))
				g.SendMessage("OnLevelWasLoaded", active.buildIndex);
		}
	}
}
