using System.Collections.Generic;

/// <summary>
/// The in-game stats of each player, added up as they come.
/// </summary>
internal sealed class StatRecorder
{
	readonly Dictionary<int, Dictionary<InGameStatId, int>> stats = new Dictionary<int, Dictionary<InGameStatId, int>>();

	public void AddStat(int playerId, InGameStatId statId, int amount)
	{
		Dictionary<InGameStatId, int> playerStats;
		if (!stats.TryGetValue(playerId, out playerStats))
			stats[playerId] = playerStats = new Dictionary<InGameStatId, int>();
		int total;
		playerStats.TryGetValue(statId, out total);
		playerStats[statId] = total + amount;
	}

	/// <summary>
	/// Zero for a stat the player has none of.
	/// </summary>
	public int GetStat(int playerId, InGameStatId statId)
	{
		Dictionary<InGameStatId, int> playerStats;
		int total;
		return stats.TryGetValue(playerId, out playerStats) && playerStats.TryGetValue(statId, out total) ? total : 0;
	}
}
