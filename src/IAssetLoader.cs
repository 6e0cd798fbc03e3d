using Simulation.Hardware.Weapons;

/// <summary>
/// Maps a player to the machine the player drives, and back.
/// </summary>
internal interface IAssetLoader
{
	int GetMachineId(TargetType targetType, int playerId);
	int GetPlayerId(TargetType targetType, int machineId);
}
