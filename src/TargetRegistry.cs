using System.Collections.Generic;
using System.Collections.ObjectModel;
using Simulation.Hardware.Weapons;

/// <summary>
/// The targets of a battle, their teams and owners, and which of them the local player is.
/// </summary>
internal interface TargetRegistry
{
	bool IsLocalPlayer(TargetType targetType, int id);
	int GetLocalPlayerId();
	bool IsAlly(TargetType targetType, int id);
	int GetTeamId(TargetType targetType, int id);
	List<int> GetIds(TargetType targetType);
	/// <summary>
	/// The targets of the type on the team.
	/// </summary>
	ReadOnlyCollection<int> GetTeamMemberIds(TargetType targetType, int teamId);
	/// <summary>
	/// Whether the local player has joined.
	/// </summary>
	bool IsReady();
	bool HasStarted();
	bool IsRegistered(TargetType targetType, int id);
	bool IsAllyTeam(int teamId);
	void SetTeam(TargetType targetType, int id, int teamId);
	int GetOwnerId(TargetType targetType, int id);
}
