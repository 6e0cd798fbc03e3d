/// <summary>
/// A message handed to a GUI component.
/// </summary>
internal sealed class GenericComponentMessage
{
}
