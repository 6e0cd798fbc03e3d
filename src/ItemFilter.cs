/// <summary>
/// A filter applied to a list of items.
/// </summary>
internal sealed class ItemFilter
{
}
