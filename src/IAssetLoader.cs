using Simulation.Hardware.Weapons;

/// <summary>
/// Maps a player to the machine the player drives, and back, a target to its index, counts the
/// targets of a type, and tells whether a target still counts in the battle and who owns it.
/// </summary>
internal interface IAssetLoader
{
	int GetMachineId(TargetType targetType, int playerId);
	int GetPlayerId(TargetType targetType, int machineId);
	int GetCount(TargetType targetType);
	bool IsAlive(TargetType targetType, int id);
	int GetTargetIndex(TargetType targetType, int id);
	void SetOwner(TargetType targetType, int id, int ownerId);

	/// <summary>
	/// A player owns itself and no other player.
	/// </summary>
	static bool IsOwnedBy(int targetId, int ownerId)
	{
		return targetId == ownerId;
	}
}
