/// <summary>
/// A node that hands each of its neighbours to the visitor.
/// </summary>
internal interface IGraphNode<T>
{
	void VisitNeighbours(System.Action<T> visitor);
}
