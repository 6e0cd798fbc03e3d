/// <summary>
/// A slot an item cube sits in.
/// </summary>
internal sealed class CubeSlot
{
}
