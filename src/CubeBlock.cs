/// <summary>
/// A placed cube in a grid.
/// </summary>
internal class CubeBlock
{
}
