using Simulation.Hardware.Weapons;

/// <summary>
/// Maps a target to the machine that stands for it, and back, and counts the targets of a type.
/// </summary>
internal interface IAssetLoader
{
	int GetMachineId(TargetType targetType, int playerId);
	int GetPlayerId(TargetType targetType, int machineId);
	int GetCount(TargetType targetType);
}
