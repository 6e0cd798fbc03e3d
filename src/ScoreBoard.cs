using System.Collections.Generic;

/// <summary>
/// The kills each player has scored in the battle.
/// </summary>
internal sealed class ScoreBoard : ScoreService
{
	readonly Dictionary<int, int> kills = new Dictionary<int, int>();

	/// <summary>
	/// The shooter scores a kill.
	/// </summary>
	public void jmw(int shooterId)
	{
		int scored;
		kills.TryGetValue(shooterId, out scored);
		kills[shooterId] = scored + 1;
	}
}
