// Stand-in for the Unity engine's player loop: the host calls RunFrame once a frame, which runs Awake/OnEnable/Start/FixedUpdate, the physics step, Update, and steps coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		internal static void Added(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if ((object)behaviour == null)
				return;
			behaviours.Add(behaviour);
			if (component.gameObject.activeInHierarchy)
				Wake(behaviour);
		}

		/// <summary>
		/// Behaviours on the object and below it that are now active wake, or are enabled again.
		/// </summary>
		internal static void Activated(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!IsUnder(behaviour.gameObject, gameObject) || !behaviour.gameObject.activeInHierarchy)
					continue;
				if (!behaviour.awake)
					Wake(behaviour);
				else if (behaviour.enabled)
					Invoke(behaviour, "OnEnable");
			}
		}

		internal static void Deactivating(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (IsUnder(behaviour.gameObject, gameObject) && behaviour.awake && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Invoke(behaviour, "OnDisable");
		}

		static bool IsUnder(GameObject gameObject, GameObject root)
		{
			for (Transform transform = gameObject.transform; (object)transform != null; transform = transform.parent)
				if (ReferenceEquals(transform.gameObject, root))
					return true;
			return false;
		}

		static void Wake(MonoBehaviour behaviour)
		{
			behaviour.awake = true;
			Invoke(behaviour, "Awake");
			if (behaviour.enabled && !behaviour.destroyed)
				Invoke(behaviour, "OnEnable");
		}

		public static void RunFrame()
		{
			Time.Advance();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!Runs(behaviour) || behaviour.started)
					continue;
				behaviour.started = true;
				Invoke(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (Runs(behaviour) && behaviour.started)
					Invoke(behaviour, "FixedUpdate");
			// Every frame runs exactly one FixedUpdate and one 0.02 s physics step, unlike Unity,
			// which runs as many as the elapsed time needs. With deltaTime fixed at 1/60, physics
			// covers 60 × 0.02 = 1.2 s for each second of Time.time.
			Physics.Simulate(Time.fixedDeltaTime);
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (Runs(behaviour) && behaviour.started)
					Invoke(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
					continue;
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
					Step(coroutine);
				behaviour.coroutines.RemoveAll(coroutine => coroutine.done);
			}
		}

		/// <summary>
		/// Destroying an object destroys its components and its children; enabled behaviours are
		/// disabled first. An asset, such as a texture, is only marked destroyed.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (!(obj is GameObject) && !(obj is Component))
			{
				obj.destroyed = true;
				return;
			}
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject != null)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
					Destroy(child.gameObject);
			}
			List<Component> components = (object)gameObject != null ? new List<Component>(gameObject.components) : new List<Component> { (Component)obj };
			bool wasActive = (object)gameObject != null ? gameObject.activeInHierarchy : ((Component)obj).gameObject.activeInHierarchy;
			obj.destroyed = true;
			foreach (Component component in components)
			{
				if (component.destroyed && !ReferenceEquals(component, obj))
					continue;
				component.destroyed = true;
				MonoBehaviour behaviour = component as MonoBehaviour;
				if ((object)behaviour == null)
					continue;
				behaviour.StopAllCoroutines();
				behaviours.Remove(behaviour);
				if (wasActive && behaviour.awake && behaviour.enabled)
					Invoke(behaviour, "OnDisable");
				Invoke(behaviour, "OnDestroy");
			}
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.awake && !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Invoke(MonoBehaviour behaviour, string method)
		{
			try
			{
				behaviour.Call(method);
			}
			catch (System.Reflection.TargetInvocationException exception)
			{
				Debug.LogException(exception.InnerException);
			}
		}

		/// <summary>
		/// Runs the coroutine until it yields something that waits: null waits one frame, a nested
		/// enumerator runs at once, a Coroutine or AsyncOperation until it is over.
		/// </summary>
		internal static void Step(Coroutine coroutine)
		{
			while (!coroutine.done)
			{
				if (coroutine.waitingOn != null)
				{
					if (!IsOver(coroutine.waitingOn))
						return;
					coroutine.waitingOn = null;
				}
				IEnumerator top = coroutine.frames.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception exception)
				{
					Debug.LogException(exception);
					coroutine.done = true;
					return;
				}
				if (!moved)
				{
					coroutine.frames.Pop();
					coroutine.done = coroutine.frames.Count == 0;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					coroutine.frames.Push(nested);
					continue;
				}
				coroutine.waitingOn = current;
				if (current == null || !(current is YieldInstruction))
				{
					coroutine.waitingOn = null;
					return;
				}
			}
		}

		static bool IsOver(object instruction)
		{
			if (instruction is Coroutine coroutine)
				return coroutine.done;
			if (instruction is AsyncOperation operation)
				return operation.isDone;
			// Any other YieldInstruction counts as over at once, so the coroutine goes on in the
			// same frame. Unity's WaitForSeconds would hold it.
			return true;
		}
	}

	public class YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WWW
	{
	}
}
