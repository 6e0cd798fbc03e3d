/// <summary>
/// A node held under another in the spatial tree.
/// </summary>
internal sealed class ChildNode
{
}
