using System.Collections.Generic;
using System;

/// <summary>
/// Breadth-first walk from a start node, calling onVisit once per dequeued node and onEdge for each
/// edge that first reaches a node.
/// </summary>
internal sealed class GraphTraversal
{
	public static void Traverse<NodeType>(NodeType start, Action<NodeType> onVisit, Action<NodeType, NodeType> onEdge) where NodeType : IGraphNode<NodeType>
	{
		TraversalContext<NodeType> context = new TraversalContext<NodeType>();
		context.onEdge = onEdge;
		context.frontier = new Queue<NodeType>();
		context.visited = new Dictionary<NodeType, bool>();
		context.frontier.Enqueue(start);
		context.visited.Add(start, false);
		while (context.frontier.Count > 0)
		{
			// A fresh visitor per node carries the current node into the neighbour callback, so
			// onEdge reports the right source.
			NeighbourVisitor<NodeType> visitor = new NeighbourVisitor<NodeType>();
			visitor.context = context;
			visitor.current = context.frontier.Dequeue();
			onVisit(visitor.current);
			visitor.current.VisitNeighbours(visitor.OnNeighbour);
		}
	}

	private sealed class TraversalContext<T> where T : IGraphNode<T>
	{
		internal Dictionary<T, bool> visited;
		internal Action<T, T> onEdge;
		internal Queue<T> frontier;
	}

	private sealed class NeighbourVisitor<T> where T : IGraphNode<T>
	{
		internal T current;
		internal TraversalContext<T> context;

		internal void OnNeighbour(T neighbour)
		{
			// Only unseen neighbours are enqueued, so cycles terminate and each node is reached
			// through a single edge. The start node counts as seen, so an edge back to it is
			// ignored.
			if (!context.visited.ContainsKey(neighbour))
			{
				context.visited.Add(neighbour, false);
				context.onEdge(current, neighbour);
				context.frontier.Enqueue(neighbour);
			}
		}
	}
}
