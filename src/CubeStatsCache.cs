/// <summary>
/// The stats of the cube types, kept for the garage's screens.
/// </summary>
internal sealed class CubeStatsCache
{
}
