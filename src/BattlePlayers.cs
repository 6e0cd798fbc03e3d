using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// The players of a battle: which machine each drives and which team each is on, which one is the
/// local player, and which targets still count in the battle. A player owns itself.
/// </summary>
internal sealed class BattlePlayers : TargetRegistry, IAssetLoader, EntityValidator
{
	readonly Dictionary<int, int> machineByPlayer = new Dictionary<int, int>();
	readonly Dictionary<int, int> playerByMachine = new Dictionary<int, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> teams = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly HashSet<KeyValuePair<TargetType, int>> live = new HashSet<KeyValuePair<TargetType, int>>();
	int localPlayerId = -1;

	/// <summary>
	/// A player joins the battle with the machine it drives and its team, and counts as a live
	/// target.
	/// </summary>
	public void AddPlayer(int playerId, int machineId, int teamId, bool isLocal)
	{
		machineByPlayer[playerId] = machineId;
		playerByMachine[machineId] = playerId;
		teams[Key(TargetType.Player, playerId)] = teamId;
		live.Add(Key(TargetType.Player, playerId));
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

	public bool IsRegistered(TargetType targetType, int id)
	{
		return teams.ContainsKey(Key(targetType, id));
	}

	/// <summary>
	/// On the local player's team; throws KeyNotFoundException for a target not in the battle.
	/// </summary>
	public bool IsAlly(TargetType targetType, int id)
	{
		return teams[Key(targetType, id)] == teams[Key(TargetType.Player, localPlayerId)];
	}

	public int GetOwnerId(TargetType targetType, int id)
	{
		return id;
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
	public bool IsAlive(TargetType targetType, int id)
	{
		return live.Contains(Key(targetType, id));
	}

	/// <summary>
	/// The target no longer counts.
	/// </summary>
	public void aelz(TargetType targetType, int id)
	{
		live.Remove(Key(targetType, id));
	}

	static KeyValuePair<TargetType, int> Key(TargetType targetType, int id)
	{
		return new KeyValuePair<TargetType, int>(targetType, id);
	}
}
