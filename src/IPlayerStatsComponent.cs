/// <summary>
/// A player's stats.
/// </summary>
internal interface IPlayerStatsComponent
{
}
