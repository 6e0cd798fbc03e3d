/// <summary>
/// Declares no members of its own; all behaviour comes from djk.
/// </summary>
sealed class PlaceholderContext : djk
{
}
