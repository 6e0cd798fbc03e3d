/// <summary>
/// Plays a tower's sounds.
/// </summary>
internal class TowerAudioPlayer
{
}
