using Simulation.Hardware.Weapons;

/// <summary>
/// The targets of a battle, and which of them the local player is.
/// </summary>
internal interface TargetRegistry
{
	bool IsLocalPlayer(TargetType targetType, int id);
	int GetLocalPlayerId();
}
