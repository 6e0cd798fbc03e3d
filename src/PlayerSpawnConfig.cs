/// <summary>
/// The configuration of the local player's spawn.
/// </summary>
internal sealed class PlayerSpawnConfig
{
}
