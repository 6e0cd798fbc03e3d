// Stand-in for Svelto.ECS's engines root and entity building: entity descriptors list the nodes of an entity, node builders fill each node from the entity's implementors, the root hands nodes to the engines that take them, hands legacy components to the legacy engines that take them, and ticks the tickable engines.
using System;
using System.Collections.Generic;
using System.Reflection;
using Svelto.DataStructures;
using Svelto.Ticker;

namespace Svelto.ECS
{
	public interface INodeBuilder
	{
		INode Build(int ID, object[] implementors);
	}

	/// <summary>
	/// Each public field of the node, other than its ID, gets the first implementor of the field's
	/// type; a field no implementor fits is an error, as in the framework.
	/// </summary>
	public class NodeBuilder<T> : INodeBuilder where T : NodeWithID, new()
	{
		public INode Build(int ID, object[] implementors)
		{
			T node = new T();
			node.ID = ID;
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.DeclaringType == typeof(NodeWithID))
					continue;
				object component = Array.Find(implementors, implementor => field.FieldType.IsInstanceOfType(implementor));
				if (component == null)
					throw new InvalidOperationException("Svelto.ECS: no implementor of " + field.FieldType.Name + " for " + typeof(T).Name + "." + field.Name);
				field.SetValue(node, component);
			}
			return node;
		}
	}

	/// <summary>
	/// The nodes an entity is made of, and the objects that implement their components.
	/// </summary>
	public class EntityDescriptor
	{
		readonly INodeBuilder[] nodesToBuild;
		readonly object[] implementors;

		protected EntityDescriptor(INodeBuilder[] nodesToBuild, params object[] implementors)
		{
			this.nodesToBuild = nodesToBuild;
			this.implementors = implementors;
		}

		public List<INode> BuildNodes(int ID)
		{
			List<INode> nodes = new List<INode>(nodesToBuild.Length);
			foreach (INodeBuilder builder in nodesToBuild)
				nodes.Add(builder.Build(ID, implementors));
			return nodes;
		}
	}

	/// <summary>
	/// A component that knows which entity descriptor its object builds.
	/// </summary>
	public interface IEntityDescriptorHolder
	{
		EntityDescriptor BuildDescriptorType(params object[] extraImplentors);
	}

	/// <summary>
	/// Engines are added first; each entity built afterwards has its nodes stored for queries and
	/// handed to every engine that takes their type.
	/// </summary>
	public sealed class EnginesRoot : IEngineNodeDB
	{
		readonly ITicker ticker;
		readonly Dictionary<Type, List<INodeEngine<INode>>> enginesByNode = new Dictionary<Type, List<INodeEngine<INode>>>();
		readonly Dictionary<Type, FasterList<INode>> nodesByType = new Dictionary<Type, FasterList<INode>>();
		readonly List<Svelto.ES.Legacy.IEngine> componentEngines = new List<Svelto.ES.Legacy.IEngine>();

		public EnginesRoot(ITicker ticker)
		{
			this.ticker = ticker;
		}

		public void AddEngine(IEngine engine)
		{
			IQueryableNodeEngine queryable = engine as IQueryableNodeEngine;
			if (queryable != null)
				queryable.nodesDB = this;
			INodesEngine nodesEngine = engine as INodesEngine;
			if (nodesEngine != null)
			{
				foreach (Type nodeType in nodesEngine.AcceptedNodes())
				{
					List<INodeEngine<INode>> engines;
					if (!enginesByNode.TryGetValue(nodeType, out engines))
						enginesByNode[nodeType] = engines = new List<INodeEngine<INode>>();
					engines.Add(nodesEngine);
				}
			}
			ITickableBase tickable = engine as ITickableBase;
			if (tickable != null)
				ticker.Add(tickable);
		}

		/// <summary>
		/// A legacy engine, handed each component added afterwards whose type it accepts.
		/// </summary>
		public void AddEngine(Svelto.ES.Legacy.IEngine engine)
		{
			componentEngines.Add(engine);
		}

		public void AddComponent(Svelto.ES.Legacy.IComponent component)
		{
			foreach (Svelto.ES.Legacy.IEngine engine in componentEngines)
				if (Array.Exists(engine.AcceptedComponents(), type => type.IsInstanceOfType(component)))
					engine.Add(component);
		}

		public void BuildEntity(int ID, EntityDescriptor descriptor)
		{
			foreach (INode node in descriptor.BuildNodes(ID))
			{
				Type nodeType = node.GetType();
				FasterList<INode> nodes;
				if (!nodesByType.TryGetValue(nodeType, out nodes))
					nodesByType[nodeType] = nodes = new FasterList<INode>();
				nodes.Add(node);
				List<INodeEngine<INode>> engines;
				if (enginesByNode.TryGetValue(nodeType, out engines))
					foreach (INodeEngine<INode> engine in engines)
						engine.Add(node);
			}
		}

		public bool QueryNode<T>(int ID, out T node) where T : INode
		{
			FasterList<INode> nodes;
			if (nodesByType.TryGetValue(typeof(T), out nodes))
			{
				for (int i = 0; i < nodes.Count; i++)
				{
					if (((NodeWithID)nodes[i]).ID == ID)
					{
						node = (T)nodes[i];
						return true;
					}
				}
			}
			node = default(T);
			return false;
		}

		public FasterReadOnlyListCast<INode, T> QueryNodes<T>() where T : INode
		{
			FasterList<INode> nodes;
			if (!nodesByType.TryGetValue(typeof(T), out nodes))
				nodesByType[typeof(T)] = nodes = new FasterList<INode>();
			return new FasterReadOnlyListCast<INode, T>(nodes);
		}
	}
}

namespace Svelto.DataStructures
{
	/// <summary>
	/// A read-only view of a list, its items cast to the derived type.
	/// </summary>
	public struct FasterReadOnlyListCast<T, U> where U : T
	{
		readonly FasterList<T> list;

		public FasterReadOnlyListCast(FasterList<T> list)
		{
			this.list = list;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public U this[int index]
		{
			get { return (U)list[index]; }
		}
	}
}
