using System.Collections.Generic;
using Svelto.IoC;

/// <summary>
/// The kills each player has scored in the battle, shown on the team deathmatch stats; when a
/// player is one kill from the limit, the next kill wins.
/// </summary>
internal sealed class ScoreBoard : ScoreService
{
	readonly Dictionary<int, int> kills = new Dictionary<int, int>();
	int killLimit;

	[Inject]
	internal TeamDeathmatchStatsPresenter Stats { private get; set; }

	public void SetKillLimit(int limit)
	{
		killLimit = limit;
		Stats.UpdateKillLimit(limit);
	}

	/// <summary>
	/// The shooter scores a kill.
	/// </summary>
	public void AddKill(int shooterId)
	{
		int scored;
		kills.TryGetValue(shooterId, out scored);
		kills[shooterId] = ++scored;
		Stats.ApplyKillStats(kills, scored == killLimit - 1);
	}
}
