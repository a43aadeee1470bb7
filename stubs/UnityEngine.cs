// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the frame loop (Engine) that a host calls. Written from the
// scripts' calls; only what they and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal string objectName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.objectName : objectName; }
			set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
		}

		public override string ToString() { return name; }

		// A destroyed object compares equal to null, as the scripts' null checks expect.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		// The object goes at the end of the frame, when its behaviours get OnDestroy.
		public static void Destroy(Object o)
		{
			if (o != null) Engine.toDestroy.Add(o);
		}

		/// <summary>
		/// Does nothing in this stub, which has no scene loads; Unity keeps such a root object
		/// alive when another scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>
		/// Clones the whole hierarchy of the original; fields of the copies that referred to
		/// objects inside the original (single references, arrays, List&lt;&gt;) point at the copies.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject root = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			foreach (GameObject go in root.Subtree())
			{
				map[go] = go.Copy();
				foreach (Component c in go.components) map[c] = c.Copy();
			}
			foreach (Object copy in map.Values) Engine.Remap(copy, map);
			GameObject clone = (GameObject)map[root];
			clone.transform.parentTransform = null;
			clone.objectName += "(Clone)";
			foreach (GameObject go in clone.Subtree()) Engine.objects.Add(go);
			// Awake reaches the root's behaviours even when the clone is inactive, as a clone of
			// an inactive prefab is here; Unity holds Awake back until the object becomes active.
			if (Engine.loaded) clone.Awaken();
			return (T)map[original];
		}

		internal Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			objectName = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only Awake runs here; Unity also sends OnEnable on activation and OnDisable on
			// deactivation, which this stub never calls.
			active = value;
			if (Engine.loaded && activeInHierarchy) Awaken();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (Engine.loaded && activeInHierarchy && c is MonoBehaviour mb) mb.DoAwake();
			return c;
		}

		public T GetComponent<T>() where T : Object
		{
			return components.OfType<T>().FirstOrDefault(c => c != null);
		}

		public T[] GetComponents<T>() where T : Object
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Engine.Print("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Deliver(methodName, value);
			if (!received) Engine.Print("SendMessage " + methodName + " has no receiver!");
		}

		bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy) return false;
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(mb, methodName, value);
			return received;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag is accepted here, and an unknown one gives an empty array; Unity throws for
			// a tag not defined in the project.
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.Subtree()) yield return go;
		}

		// Awake runs once for each behaviour, the first time its object is active in the hierarchy.
		internal void Awaken()
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) mb.DoAwake();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active) child.gameObject.Awaken();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Object { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Object { return gameObject.GetComponents<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		public void SendMessageUpwards(string methodName, object value = null) { gameObject.SendMessageUpwards(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void DoAwake()
		{
			if (awoken) return;
			awoken = true;
			Engine.Call(this, "Awake");
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(p => p.target == this && p.method == methodName);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(p => p.target == this);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The local position is kept, so the world position shifts; Unity's parent setter
				// keeps the world position and changes the local one.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Positions add up along the parents only, ignoring their rotation and scale, which
			// Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	/// <summary>
	/// The host's side of the engine: the scene's objects, the frame loop, pending invokes and
	/// destroys, the keys down this frame, and the printing of what happens.
	/// </summary>
	public static class Engine
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due, repeat; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool loaded;
		public static bool quitting;
		public static Action<string> Print = Console.WriteLine;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Starts the scene that was built: Awake on every active object.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.active) go.Awaken();
		}

		/// <summary>Ends the scene as a quit would, without callbacks: every object is gone.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			objects.Clear();
			invokes.Clear();
			toDestroy.Clear();
			keysDown.Clear();
			loaded = quitting = false;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.prefs = null;
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] running = Running();
			foreach (MonoBehaviour mb in running)
				if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in running)
				if (mb.started && Live(mb)) Call(mb, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToArray())
			{
				if (!invokes.Contains(p)) continue;
				if (p.repeat > 0) p.due += p.repeat; else invokes.Remove(p);
				Call(p.target, p.method);
			}
			foreach (MonoBehaviour mb in Running())
				if (mb.started) Call(mb, "LateUpdate");
			keysDown.Clear();
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				// Destroying a component here takes its whole game object with it; Unity's Destroy
				// of a component removes only that component.
				if (!o.destroyed) DestroyNow(o as GameObject ?? ((Component)o).gameObject);
			}
		}

		static MonoBehaviour[] Running()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToArray();
		}

		static bool Live(MonoBehaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void DestroyNow(GameObject go)
		{
			GameObject[] gone = go.Subtree().ToArray();
			go.transform.parent = null;
			foreach (GameObject g in gone)
			{
				g.destroyed = true;
				objects.Remove(g);
			}
			invokes.RemoveAll(p => gone.Contains(p.target.gameObject));
			foreach (GameObject g in gone)
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		// Calls the method of that name, if the target has one; value goes in where it takes one.
		internal static bool Call(MonoBehaviour target, string name, object value = null)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m != null) Call(target, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			return m != null;
		}

		/// <summary>An exception thrown by a script is printed, as Unity logs it, and the frame goes on.</summary>
		public static void Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Print(inner.GetType().Name + ": " + inner.Message + " (in " + m.DeclaringType.Name + "." + m.Name + ")");
			}
		}

		// The copy of an object in a clone points at the clone's parts wherever the original
		// pointed inside itself.
		internal static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(copy);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
					else if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++) b.SetValue(Mapped(b.GetValue(i), map), i);
						f.SetValue(copy, b);
					}
					else if (value is IList l && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
					{
						IList m = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object item in l) m.Add(Mapped(item, map));
						f.SetValue(copy, m);
					}
				}
		}

		static object Mapped(object item, Dictionary<Object, Object> map)
		{
			return item is Object o && map.TryGetValue(o, out Object mapped) ? mapped : item;
		}
	}
}
