/// <summary>
/// The data of one overclock level.
/// </summary>
internal sealed class OverclockerLevelData
{
}
