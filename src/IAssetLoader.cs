using Simulation.Hardware.Weapons;

/// <summary>
/// Maps a player to the machine the player drives, and back, and tells whether a target still
/// counts in the battle.
/// </summary>
internal interface IAssetLoader
{
	int GetMachineId(TargetType targetType, int playerId);
	int GetPlayerId(TargetType targetType, int machineId);
	bool IsAlive(TargetType targetType, int id);
}
