/// <summary>
/// What a ping points at.
/// </summary>
internal struct PingTarget
{
}
