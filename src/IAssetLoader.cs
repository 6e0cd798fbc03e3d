using Simulation.Hardware.Weapons;

/// <summary>
/// Maps a player to the machine the player drives.
/// </summary>
internal interface IAssetLoader
{
	int GetMachineId(TargetType targetType, int playerId);
}
