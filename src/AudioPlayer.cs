/// <summary>
/// The audio part of a player node.
/// </summary>
internal interface AudioPlayer
{
}
