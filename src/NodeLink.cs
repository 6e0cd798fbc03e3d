/// <summary>
/// The link between two nodes of the spatial tree.
/// </summary>
internal sealed class NodeLink
{
}
