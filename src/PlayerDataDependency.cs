/// <summary>
/// A player's data in a match.
/// </summary>
internal class PlayerDataDependency
{
}
