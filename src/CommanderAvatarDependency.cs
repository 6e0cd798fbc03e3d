/// <summary>
/// A player's preset avatar.
/// </summary>
internal class CommanderAvatarDependency
{
}
