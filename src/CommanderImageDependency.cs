/// <summary>
/// A player's own avatar image.
/// </summary>
internal class CommanderImageDependency
{
}
