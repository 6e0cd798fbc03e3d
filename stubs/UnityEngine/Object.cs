// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour, Transform): objects with components in a transform hierarchy, driven by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceId;

		public string name;

		internal bool destroyed;

		internal int instanceId = NewInstanceId();

		internal static int NewInstanceId()
		{
			return --lastInstanceId;
		}

		public int GetInstanceID()
		{
			return instanceId;
		}

		/// <summary>
		/// A destroyed object equals null, as in the engine.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null)
				PlayerLoop.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Copies the object with its components and children; once the whole copy is built its
		/// MonoBehaviours wake as if just added.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject gameObject = original as GameObject;
			if (gameObject == null)
				throw new ArgumentException("Instantiate: only GameObjects can be copied");
			List<MonoBehaviour> woken = new List<MonoBehaviour>();
			GameObject copy = Clone(gameObject, null, woken);
			foreach (MonoBehaviour behaviour in woken)
				PlayerLoop.Added(behaviour);
			return (T)(Object)copy;
		}

		static GameObject Clone(GameObject original, Transform parent, List<MonoBehaviour> woken)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.SetActive(original.activeSelf);
			foreach (Component component in original.components)
			{
				if (component is Transform || component.destroyed)
					continue;
				Component clone = (Component)component.MemberwiseClone();
				clone.Copied(copy);
				copy.components.Add(clone);
				if (clone is MonoBehaviour behaviour)
					woken.Add(behaviour);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform, woken);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		static readonly List<GameObject> created = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// A prefab asset: its behaviours never run; copies of it are scene objects.
		/// </summary>
		internal bool asset;

		public int layer;

		public string tag = "Untagged";

		public GameObject() : this(string.Empty)
		{
		}

		public GameObject(string name)
		{
			created.Add(this);
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public Transform transform { get; private set; }

		/// <summary>
		/// The first active scene object of the name, as in the engine.
		/// </summary>
		public static GameObject Find(string name)
		{
			created.RemoveAll(gameObject => gameObject.destroyed);
			return created.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && !asset && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Components added while inactive wake on activation, as in the engine.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			if (!value)
				PlayerLoop.Deactivating(this);
			active = value;
			if (value)
				PlayerLoop.Activated(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T found && !component.destroyed)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T match && !component.destroyed)
					found.Add(match);
			return found.ToArray();
		}

		/// <summary>
		/// Depth first, this object first; only active objects are searched, as in the engine.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject gameObject, List<T> found) where T : class
		{
			if (!gameObject.activeInHierarchy)
				return;
			found.AddRange(gameObject.GetComponents<T>());
			foreach (Transform child in gameObject.transform.children)
				Collect(child.gameObject, found);
		}
	}

	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
			internal set { owner = value; name = value.name; }
		}

		public Transform transform { get { return owner.transform; } }

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return owner.GetComponentsInChildren<T>();
		}

		/// <summary>
		/// Fits a member-wise copy of this component to its new object.
		/// </summary>
		internal virtual void Copied(GameObject copy)
		{
			gameObject = copy;
			instanceId = NewInstanceId();
		}
	}

	/// <summary>
	/// Position and rotation relative to the parent; the world values follow the parent chain.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// A new parent keeps the object where it is in the world, as in the engine.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if ((object)parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			LookAt(target.position, worldUp);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> frames = new Stack<IEnumerator>();
		internal object waitingOn;
		internal bool done;
	}

	/// <summary>
	/// Lifecycle methods (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable, OnDestroy) are
	/// found by reflection as in the engine, whatever their access.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal bool awake;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.frames.Push(routine);
			coroutines.Add(coroutine);
			PlayerLoop.Step(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in coroutines)
				coroutine.done = true;
			coroutines.Clear();
		}

		internal override void Copied(GameObject copy)
		{
			base.Copied(copy);
			coroutines = new List<Coroutine>();
			awake = false;
			started = false;
		}

		internal void Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null)
				info.Invoke(this, null);
		}
	}
}
