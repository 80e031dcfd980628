// Stand-in for the Unity engine, not Unity: objects, components, messages, coroutines and the frame
// loop, with only the members the game's scripts call and what a host needs to build a scene in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public HideFlags hideFlags;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object equals null and tests false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Only GameObjects can be copied: a component throws InvalidCastException here, whereas
		/// Unity clones it with its GameObject.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Spawn((GameObject)(Object)original, null, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Spawn((GameObject)(Object)original, position, rotation);
		}

		static GameObject Spawn(GameObject original, Vector3? position, Quaternion rotation)
		{
			GameObject copy = EngineLoop.Copy(original, null);
			copy.name = original.name + "(Clone)";
			if (position != null)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			copy.active = false;
			copy.SetActive(original.activeSelf);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			EngineLoop.Destroy(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			EngineLoop.objects.Add(this);
			foreach (Type type in components)
			{
				if (!typeof(Transform).IsAssignableFrom(type))
					AddComponent(type);
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity; reactivating sends OnEnable, and
		/// Awake the first time, through EngineLoop.Enable.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				EngineLoop.Enable(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform t)
				transform = t;
			components.Add(component);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			if (component is Behaviour behaviour && activeInHierarchy)
				EngineLoop.Wake(behaviour);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		internal void Collect<T>(List<T> found)
		{
			if (!active)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		/// <summary>
		/// Names are compared whole, without Unity's '/'-separated path lookup.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// An undefined tag gives null here, whereas Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return EngineLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		// Clears what a copy made by Instantiate must not share with its original.
		internal virtual void ResetCopy()
		{
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			// Disabling sends no OnDisable, unlike Unity.
			set
			{
				bool was = isActiveAndEnabled;
				isEnabled = value;
				if (!was && awoken && isActiveAndEnabled)
					EngineLoop.Send(this, "OnEnable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && gameObject.activeInHierarchy; }
		}

		internal override void ResetCopy()
		{
			awoken = false;
			started = false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
		}

		internal override void ResetCopy()
		{
			parentTransform = null;
			children = new List<Transform>();
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		/// <summary>
		/// No scale exists here; Unity's positions also apply the parents' scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// The host's frame loop: Unity would run it; here the host calls Step once a frame.
	/// </summary>
	public static class EngineLoop
	{
		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public int Frame;
			public double Until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static double now;
		static int frame;

		public static void Step(float deltaTime)
		{
			frame++;
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (Behaviour behaviour in Live())
			{
				if (!behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			// FixedUpdate runs once per Step with the frame's deltaTime, not on Unity's fixed
			// timestep.
			Broadcast("FixedUpdate");
			// Bodies only drift by velocity: no gravity, drag, collisions or spin, unlike Unity's
			// physics.
			foreach (Rigidbody body in Resources.FindObjectsOfTypeAll(typeof(Rigidbody)))
			{
				if (body.gameObject.activeInHierarchy)
					body.transform.position += body.velocity * Time.deltaTime;
			}
			Broadcast("Update");
			// Any other yielded value, a nested IEnumerator included, just waits a frame; Unity
			// would run the nested coroutine first.
			Resume(r => r.Frame < frame && !(r.Body.Current is WaitForEndOfFrame) && (!(r.Body.Current is WaitForSeconds) || now >= r.Until - 1e-6));
			Broadcast("LateUpdate");
			Resume(r => r.Body.Current is WaitForEndOfFrame);
			foreach (KeyValuePair<Object, double> entry in doomed.ToArray())
			{
				if (entry.Value <= now + 1e-6)
				{
					doomed.Remove(entry);
					Kill(entry.Key);
				}
			}
		}

		static List<Behaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (Behaviour behaviour in Live())
			{
				if (behaviour.started && behaviour.isActiveAndEnabled)
					Send(behaviour, message);
			}
		}

		// Finds the message on the class or a base class, private or not, and calls it.
		internal static void Send(Behaviour target, string message)
		{
			string key = target.GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = target.GetType(); method == null && type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			try
			{
				// A message method that returns IEnumerator, such as Start, is invoked but its
				// result dropped, so unlike Unity it never runs as a coroutine.
				method?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + target.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void Wake(Behaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.isActiveAndEnabled)
				Send(behaviour, "OnEnable");
		}

		internal static void Enable(GameObject gameObject)
		{
			foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToArray())
				Wake(behaviour);
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.active)
					Enable(child.gameObject);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Advance(new Routine { Owner = owner, Body = body });
		}

		static void Advance(Routine routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.Body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log("Exception in coroutine of " + routine.Owner.GetType().Name + ": " + e);
				return;
			}
			routine.Frame = frame;
			if (routine.Body.Current is WaitForSeconds wait)
				routine.Until = now + wait.seconds;
			routines.Add(routine);
		}

		static void Resume(Func<Routine, bool> due)
		{
			foreach (Routine routine in routines.ToArray())
			{
				// Routines end only when the owner is destroyed; Unity also ends them when its
				// GameObject is deactivated.
				if (routine.Owner == null)
					routines.Remove(routine);
				else if (due(routine))
					Advance(routine);
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void Kill(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
					Kill(child.gameObject);
				gameObject.transform.SetParent(null);
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		// Copies an object, its children and its components' fields, sending no messages.
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = false };
			copy.components.Clear();
			foreach (Component component in original.components)
			{
				// Fields are copied as they stand, so references and arrays stay shared with the
				// original; Unity clones serialized fields and retargets references inside the
				// copied hierarchy at the copy.
				Component clone = (Component)component.ShallowCopy();
				clone.ResetCopy();
				copy.Attach(clone);
			}
			copy.transform.SetParent(parent, false);
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			copy.active = original.active;
			return copy;
		}
	}
}
