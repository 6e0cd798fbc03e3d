/// <summary>
/// A friend of the player.
/// </summary>
internal sealed class Friend
{
}
