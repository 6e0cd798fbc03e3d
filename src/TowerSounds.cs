using Simulation.Hardware.Weapons;

/// <summary>
/// Every tower plays its sounds through one audio player.
/// </summary>
internal sealed class TowerSounds : TowerSoundFactory
{
	readonly TowerAudioPlayer player = new TowerAudioPlayer();

	public TowerAudioPlayer GetAudioPlayer(TargetType targetType, int index)
	{
		return player;
	}
}
