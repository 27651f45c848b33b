// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour). Plain C#: no native engine behind it. It holds the
// objects of the loaded scenes and delivers the engine's messages to the scripts by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null and is false in an if.
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		static bool Alive(Object o) => (object)o != null && !o.destroyed;
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Destruction takes effect at once and calls no OnDisable or OnDestroy, unlike Unity,
		/// which delays it to the end of the frame and raises both.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if ((object)obj != null)
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.keepOnLoad = true;
			go.scene = "DontDestroyOnLoad";
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		// A copy of the object with its components and children, placed at position and rotation.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				copy.Activate();
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal string scene;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			scene = SceneManager.sceneForNewObjects;
			transform = new Transform();
			Attach(transform);
			all.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			// Only the turn from inactive to active raises messages: deactivating calls no
			// OnDisable, unlike Unity.
			if (!was && activeInHierarchy)
				Activate();
		}

		// Awake (once) and OnEnable for the behaviours of this object and of its active children.
		internal void Activate()
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
				b.WakeAndEnable();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Activate();
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			if (c is MonoBehaviour)
				FillSerializedFields(c);
			Attach(c);
			if (activeInHierarchy && c is Behaviour b)
				b.WakeAndEnable();
			return c;
		}

		// The engine's serializer gives a script's public strings, arrays, lists and events empty
		// values rather than null.
		static void FillSerializedFields(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.IsInitOnly || f.GetValue(c) != null)
					continue;
				if (t == typeof(string))
					f.SetValue(c, "");
				else if (t.IsArray)
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t == typeof(Events.UnityEvent) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Depth first over this object and its children, active objects only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>
		/// The name is matched whole, so a path with slashes finds nothing, unlike Unity, which
		/// follows such a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		// Calls the method, private or public, on every script of this object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && mb.Call(methodName, value))
					received = true;
			// A missing receiver is logged as a plain message, unlike Unity, which logs it as an
			// error.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal bool Kept => keepOnLoad || transform.parent != null && transform.parent.gameObject.Kept;

		internal void DestroyTree()
		{
			destroyed = true;
			all.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			transform.parent?.children.Remove(transform);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
				copy.Attach(c.Clone());
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			if (c is Behaviour b)
				b.awoken = b.started = false;
			return c;
		}

		// Calls this object's method of that name, private or public, with no argument or with
		// value; false when it has none.
		internal bool Call(string methodName, object value = null)
		{
			Type type = GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				methods[(type, methodName)] = method;
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent => parentTransform;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void SetParent(Transform parent) => SetParent(parent, true);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}

		public Transform GetChild(int index) => children[index];

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		internal bool awoken, started;

		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				// Turning a behaviour off raises nothing, unlike Unity, which calls OnDisable.
				if (value && awoken && gameObject.activeInHierarchy)
					Call("OnEnable");
			}
		}

		internal bool Runs => !destroyed && awoken && enabledValue && gameObject.activeInHierarchy;

		internal void WakeAndEnable()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabledValue && !destroyed)
				Call("OnEnable");
		}

		// The engine's own per-frame work of a built-in component (an agent's move).
		internal virtual void Tick() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddTimer(this, methodName, time, repeatRate);

		public void CancelInvoke() => Engine.CancelTimers(this, null);

		public void CancelInvoke(string methodName) => Engine.CancelTimers(this, methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}
}
