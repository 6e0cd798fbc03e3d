/// <summary>
/// A screen other interface parts can anchor to.
/// </summary>
internal interface IAnchorUISource
{
}
