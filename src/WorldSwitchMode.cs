/// <summary>
/// The modes the world switch moves between.
/// </summary>
internal enum WorldSwitchMode
{
}
