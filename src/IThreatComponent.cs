/// <summary>
/// The threat a bot poses.
/// </summary>
internal interface IThreatComponent
{
}
