using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// The players and towers of a battle: which machine each player drives, the index each tower is
/// kept under, each target's team and owner, which player is the local one, and which targets
/// still count in the battle. A target owns itself until given another owner.
/// </summary>
internal sealed class BattlePlayers : TargetRegistry, IAssetLoader, EntityValidator
{
	readonly Dictionary<int, int> machineByPlayer = new Dictionary<int, int>();
	readonly Dictionary<int, int> playerByMachine = new Dictionary<int, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> teams = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> indexes = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> owners = new Dictionary<KeyValuePair<TargetType, int>, int>();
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

	/// <summary>
	/// A tower joins the battle under its index, held by a team.
	/// </summary>
	public void AddTower(int towerId, int index, int teamId)
	{
		indexes[Key(TargetType.FusionTower, towerId)] = index;
		teams[Key(TargetType.FusionTower, towerId)] = teamId;
		live.Add(Key(TargetType.FusionTower, index));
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
		return IsAllyTeam(teams[Key(targetType, id)]);
	}

	public bool IsAllyTeam(int teamId)
	{
		return teamId == teams[Key(TargetType.Player, localPlayerId)];
	}

	public void SetTeam(TargetType targetType, int id, int teamId)
	{
		teams[Key(targetType, id)] = teamId;
	}

	public int GetOwnerId(TargetType targetType, int id)
	{
		int owner;
		return owners.TryGetValue(Key(targetType, id), out owner) ? owner : id;
	}

	public void SetOwner(TargetType targetType, int id, int ownerId)
	{
		owners[Key(targetType, id)] = ownerId;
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
	/// Throws KeyNotFoundException for a tower not in the battle.
	/// </summary>
	public int GetTargetIndex(TargetType targetType, int id)
	{
		return indexes[Key(targetType, id)];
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
	public void Invalidate(TargetType targetType, int id)
	{
		live.Remove(Key(targetType, id));
	}

	/// <summary>
	/// The target counts again.
	/// </summary>
	public void Revive(TargetType targetType, int id)
	{
		live.Add(Key(targetType, id));
	}

	static KeyValuePair<TargetType, int> Key(TargetType targetType, int id)
	{
		return new KeyValuePair<TargetType, int>(targetType, id);
	}
}
