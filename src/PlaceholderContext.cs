/// <summary>
/// Declares no members of its own; all behaviour comes from GameContext.
/// </summary>
sealed class PlaceholderContext : GameContext
{
}
