using Simulation.Hardware.Weapons;

/// <summary>
/// Makes the sounds of towers.
/// </summary>
internal interface TowerSoundFactory
{
	TowerAudioPlayer GetAudioPlayer(TargetType targetType, int index);
}
