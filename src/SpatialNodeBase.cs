/// <summary>
/// A node of the spatial tree that regions of the world are sorted into.
/// </summary>
internal interface SpatialNodeBase
{
}
