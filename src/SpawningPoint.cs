/// <summary>
/// A place a machine can spawn at.
/// </summary>
internal class SpawningPoint
{
}
