// Stand-in for Svelto.SignalChain: messages sent down a GameObject hierarchy to its chain listeners, or bubbled up from an object to the chain's root.
using UnityEngine;

namespace Svelto.SignalChain
{
	public interface IChainListener
	{
		void Listen(object message);
	}

	/// <summary>
	/// Marks the object a chain's bubbled messages stop at.
	/// </summary>
	public interface IChainRoot
	{
	}

	/// <summary>
	/// Sends from its root down: Broadcast reaches the listeners on the root's children,
	/// DeepBroadcast every listener below the root; the root's own listeners hear neither. Hidden
	/// objects hear too, so a message can show them again.
	/// </summary>
	public sealed class SignalChain
	{
		readonly Transform root;

		public SignalChain(Transform root)
		{
			this.root = root;
		}

		public void Broadcast(object message)
		{
			foreach (Transform child in root.children.ToArray())
				Send(child, message);
		}

		public void DeepBroadcast(object message)
		{
			Deep(root, message);
		}

		public void DeepBroadcast<T>(T message)
		{
			Deep(root, message);
		}

		static void Deep(Transform parent, object message)
		{
			foreach (Transform child in parent.children.ToArray())
			{
				Send(child, message);
				Deep(child, message);
			}
		}

		internal static void Send(Transform target, object message)
		{
			foreach (IChainListener listener in target.gameObject.GetComponents<IChainListener>())
				listener.Listen(message);
		}
	}

	/// <summary>
	/// Sends from an object up its parents to the first one carrying a T, which hears it last.
	/// </summary>
	public sealed class BubbleSignal<T> where T : class
	{
		readonly Transform from;

		public BubbleSignal(Transform from)
		{
			this.from = from;
		}

		public void Dispatch(object message)
		{
			for (Transform at = from.parent; (object)at != null; at = at.parent)
			{
				SignalChain.Send(at, message);
				if (at.GetComponent<T>() != null)
					return;
			}
		}

		/// <summary>
		/// Only the root hears a targeted message.
		/// </summary>
		public void TargetedDispatch<TMessage>(TMessage message)
		{
			for (Transform at = from.parent; (object)at != null; at = at.parent)
				if (at.GetComponent<T>() != null)
				{
					SignalChain.Send(at, message);
					return;
				}
		}
	}
}
