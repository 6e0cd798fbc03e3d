// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour, Transform): objects with components, driven by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj != null)
				PlayerLoop.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this(string.Empty)
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed; } }

		/// <summary>
		/// Components added while inactive wake on activation, as in the engine.
		/// </summary>
		public void SetActive(bool value)
		{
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
	}

	public class Transform : Component
	{
		public Transform parent;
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
	/// Lifecycle methods (Awake, Start, Update, FixedUpdate, OnDestroy) are found by reflection as
	/// in the engine, whatever their access.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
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

		internal void Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null)
				info.Invoke(this, null);
		}
	}
}
