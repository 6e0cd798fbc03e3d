/// <summary>
/// A player's statistics as a service answers them.
/// </summary>
internal class PlayerStatsResponse
{
}
