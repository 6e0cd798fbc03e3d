using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// The players of a battle: which machine each drives, which one is the local player, and which
/// targets still count in the battle.
/// </summary>
internal sealed class BattlePlayers : TargetRegistry, IAssetLoader, EntityValidator
{
	readonly Dictionary<int, int> machineByPlayer = new Dictionary<int, int>();
	readonly Dictionary<int, int> playerByMachine = new Dictionary<int, int>();
	readonly HashSet<KeyValuePair<TargetType, int>> live = new HashSet<KeyValuePair<TargetType, int>>();
	int localPlayerId = -1;

	/// <summary>
	/// A player joins the battle with the machine it drives and counts as a live target.
	/// </summary>
	public void AddPlayer(int playerId, int machineId, bool isLocal)
	{
		machineByPlayer[playerId] = machineId;
		playerByMachine[machineId] = playerId;
		live.Add(new KeyValuePair<TargetType, int>(TargetType.Player, playerId));
		if (isLocal)
			localPlayerId = playerId;
	}

	public bool IsLocalPlayer(TargetType targetType, int id)
	{
		return targetType == TargetType.Player && id == localPlayerId;
	}

	public int GetLocalPlayerId()
	{
		return localPlayerId;
	}

	/// <summary>
	/// Throws KeyNotFoundException for a player not in the battle.
	/// </summary>
	public int GetMachineId(TargetType targetType, int playerId)
	{
		return machineByPlayer[playerId];
	}

	public int GetPlayerId(TargetType targetType, int machineId)
	{
		return playerByMachine[machineId];
	}

	/// <summary>
	/// Whether the target still counts in the battle.
	/// </summary>
	public bool aema(TargetType targetType, int id)
	{
		return live.Contains(new KeyValuePair<TargetType, int>(targetType, id));
	}

	/// <summary>
	/// The target no longer counts.
	/// </summary>
	public void aelz(TargetType targetType, int id)
	{
		live.Remove(new KeyValuePair<TargetType, int>(targetType, id));
	}
}
