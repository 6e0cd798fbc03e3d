using System.Collections.Generic;
using System.Collections.ObjectModel;
using Simulation.Hardware.Weapons;

/// <summary>
/// The targets of a battle: the players, which machine each drives and which team each is on,
/// which one is the local player, the teams' bases (a base's id is its team's), the towers and the
/// index each is kept under, each target's owner (itself until given another), which targets still
/// count in the battle, and whether the match has started.
/// </summary>
internal sealed class BattlePlayers : TargetRegistry, IAssetLoader, EntityValidator
{
	readonly Dictionary<KeyValuePair<TargetType, int>, int> machineByTarget = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> targetByMachine = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> teams = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> indexes = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> owners = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly HashSet<KeyValuePair<TargetType, int>> live = new HashSet<KeyValuePair<TargetType, int>>();
	int localPlayerId = -1;
	bool started;

	/// <summary>
	/// A player joins the battle with the machine it drives and its team, and counts as a live
	/// target.
	/// </summary>
	public void AddPlayer(int playerId, int machineId, int teamId, bool isLocal)
	{
		AddTarget(TargetType.Player, playerId, machineId, teamId);
		if (isLocal)
			localPlayerId = playerId;
	}

	public void AddTeamBase(int teamId, int machineId)
	{
		AddTarget(TargetType.TeamBase, teamId, machineId, teamId);
	}

	void AddTarget(TargetType targetType, int id, int machineId, int teamId)
	{
		machineByTarget[Key(targetType, id)] = machineId;
		targetByMachine[Key(targetType, machineId)] = id;
		teams[Key(targetType, id)] = teamId;
		live.Add(Key(targetType, id));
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

	public void Start()
	{
		started = true;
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
		return IsAllyTeam(GetTeamId(targetType, id));
	}

	public bool IsAllyTeam(int teamId)
	{
		return teamId == GetTeamId(TargetType.Player, localPlayerId);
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

	public int GetTeamId(TargetType targetType, int id)
	{
		return teams[Key(targetType, id)];
	}

	public List<int> GetIds(TargetType targetType)
	{
		List<int> ids = new List<int>();
		foreach (KeyValuePair<TargetType, int> target in teams.Keys)
			if (target.Key == targetType)
				ids.Add(target.Value);
		return ids;
	}

	public ReadOnlyCollection<int> GetTeamMemberIds(TargetType targetType, int teamId)
	{
		List<int> ids = new List<int>();
		foreach (KeyValuePair<KeyValuePair<TargetType, int>, int> target in teams)
			if (target.Key.Key == targetType && target.Value == teamId)
				ids.Add(target.Key.Value);
		return ids.AsReadOnly();
	}

	public bool IsReady()
	{
		return localPlayerId != -1;
	}

	public bool HasStarted()
	{
		return started;
	}

	/// <summary>
	/// Throws KeyNotFoundException for a target not in the battle.
	/// </summary>
	public int GetMachineId(TargetType targetType, int playerId)
	{
		return machineByTarget[Key(targetType, playerId)];
	}

	public int GetPlayerId(TargetType targetType, int machineId)
	{
		return targetByMachine[Key(targetType, machineId)];
	}

	/// <summary>
	/// Throws KeyNotFoundException for a tower not in the battle.
	/// </summary>
	public int GetTargetIndex(TargetType targetType, int id)
	{
		return indexes[Key(targetType, id)];
	}

	public int GetCount(TargetType targetType)
	{
		return GetIds(targetType).Count;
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
