using Simulation.Hardware.Weapons;

/// <summary>
/// The targets of a battle, their teams and owners, and which of them the local player is.
/// </summary>
internal interface TargetRegistry
{
	bool IsLocalPlayer(TargetType targetType, int id);
	int GetLocalPlayerId();
	bool IsRegistered(TargetType targetType, int id);
	bool IsAlly(TargetType targetType, int id);
	bool IsAllyTeam(int teamId);
	void SetTeam(TargetType targetType, int id, int teamId);
	int GetOwnerId(TargetType targetType, int id);
}
