using System.Collections.Generic;

/// <summary>
/// The data of the players of the current match, by name: their ids and teams, and which of them
/// is the local player.
/// </summary>
internal sealed class PlayerIdProvider
{
	Dictionary<string, PlayerDataDependency> players = new Dictionary<string, PlayerDataDependency>();

	public void SetPlayerDataDependency(Dictionary<string, PlayerDataDependency> dependencies)
	{
		players = dependencies;
	}

	/// <summary>
	/// Throws InvalidOperationException while no local player is known.
	/// </summary>
	public uint GetLocalPlayerId()
	{
		return (uint)Local().PlayerId;
	}

	public uint GetMyTeamId()
	{
		return (uint)Local().TeamId;
	}

	public HashSet<int> GetTeamIds()
	{
		HashSet<int> teams = new HashSet<int>();
		foreach (PlayerDataDependency player in players.Values)
			teams.Add(player.TeamId);
		return teams;
	}

	PlayerDataDependency Local()
	{
		foreach (PlayerDataDependency player in players.Values)
			if (player.IsLocal)
				return player;
		throw new System.InvalidOperationException("no local player in the match");
	}
}
