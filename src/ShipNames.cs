using System.Collections.Generic;

/// <summary>
/// The names of the battle's players, by player id.
/// </summary>
internal sealed class ShipNames
{
	readonly Dictionary<int, string> names = new Dictionary<int, string>();

	public void SetName(int playerId, string name)
	{
		names[playerId] = name;
	}

	/// <summary>
	/// Null for a player not in the battle.
	/// </summary>
	public string GetPlayerNameFromID(int playerId)
	{
		string name;
		names.TryGetValue(playerId, out name);
		return name;
	}
}
