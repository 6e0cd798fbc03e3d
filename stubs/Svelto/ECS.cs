// Stand-in for Svelto.ECS and its legacy parts (Svelto.ECS.Legacy, Svelto.ES.Legacy): engine and node contracts, nodes with an ID, the node database engines query, value dispatchers, and the legacy component engines.
using System;
using Svelto.DataStructures;

namespace Svelto.ECS
{
	public interface IEngine
	{
	}

	public interface INode
	{
	}

	public interface INodeEngine<T> : IEngine
	{
		void Add(T obj);
		void Remove(T obj);
	}

	/// <summary>
	/// An engine that receives, through Add and Remove, the nodes of the types it accepts.
	/// </summary>
	public interface INodesEngine : INodeEngine<INode>
	{
		Type[] AcceptedNodes();
	}

	/// <summary>
	/// Takes, through Add and Remove, the nodes of the one type it is written for.
	/// </summary>
	public abstract class SingleNodeEngine<T> : INodesEngine where T : class, INode
	{
		public Type[] AcceptedNodes()
		{
			return new Type[] { typeof(T) };
		}

		void INodeEngine<INode>.Add(INode obj)
		{
			Add((T)obj);
		}

		void INodeEngine<INode>.Remove(INode obj)
		{
			Remove((T)obj);
		}

		protected abstract void Add(T node);

		protected abstract void Remove(T node);
	}

	/// <summary>
	/// The nodes built so far, by type, in the order they were built.
	/// </summary>
	public interface IEngineNodeDB
	{
		FasterReadOnlyListCast<INode, T> QueryNodes<T>() where T : INode;

		/// <summary>
		/// The node of the type built for the entity with the id, if there is one.
		/// </summary>
		bool QueryNode<T>(int ID, out T node) where T : INode;
	}

	/// <summary>
	/// An engine the engines root hands the node database to.
	/// </summary>
	public interface IQueryableNodeEngine : IEngine
	{
		IEngineNodeDB nodesDB { set; }
	}

	public class NodeWithID : INode
	{
		public int ID;
	}

	/// <summary>
	/// Holds a value and hands it to the subscribers every time it is assigned.
	/// </summary>
	public class DispatcherOnChange<T>
	{
		T current;

		public event Action<T> subscribers;

		public T value
		{
			get { return current; }
			set
			{
				current = value;
				Action<T> notify = subscribers;
				if (notify != null)
					notify(value);
			}
		}
	}
}

namespace Svelto.ECS.Legacy
{
	/// <summary>
	/// Hands each dispatched value, with the sender given at construction, to the subscribers.
	/// </summary>
	public class Dispatcher<S, T>
	{
		readonly S sender;

		public event Action<S, T> subscribers;

		public Dispatcher(S sender)
		{
			this.sender = sender;
		}

		public void Dispatch(ref T value)
		{
			Action<S, T> notify = subscribers;
			if (notify != null)
				notify(sender, value);
		}
	}
}

namespace Svelto.ES.Legacy
{
	public interface IComponent
	{
	}

	/// <summary>
	/// An engine that receives, through Add and Remove, the components of the types it accepts.
	/// </summary>
	public interface IEngine
	{
		Type[] AcceptedComponents();
		void Add(IComponent component);
		void Remove(IComponent component);
	}
}
