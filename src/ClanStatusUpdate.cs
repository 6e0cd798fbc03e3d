using System;
using System.Collections.Generic;

/// <summary>
/// The social status of the player's clan mates, by name.
/// </summary>
internal sealed class ClanStatusUpdate : ICloneable
{
	readonly Dictionary<string, string> statuses = new Dictionary<string, string>();

	public string GetStatus(string member)
	{
		string status;
		return statuses.TryGetValue(member, out status) ? status : null;
	}

	public void aiyz(string member, string status)
	{
		statuses[member] = status;
	}

	public object Clone()
	{
		ClanStatusUpdate copy = new ClanStatusUpdate();
		foreach (KeyValuePair<string, string> entry in statuses)
			copy.statuses[entry.Key] = entry.Value;
		return copy;
	}
}
