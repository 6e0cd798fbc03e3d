/// <summary>
/// Settings handed to the game-events connector; it reads none of them.
/// </summary>
internal sealed class GameEventsSettings
{
}
