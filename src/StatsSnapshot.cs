using System.Collections.Generic;

/// <summary>
/// One match statistics snapshot: start time, per-stat values and maxima, and the player's totals.
/// </summary>
internal sealed class StatsSnapshot
{
	public readonly float StartTime;
	public readonly Dictionary<InGameStatId, float> Values;
	public readonly Dictionary<InGameStatId, float> MaxValues;
	public readonly uint DeathStreak;
	public readonly uint KillStreak;
	public readonly float DamageTaken;
	public readonly float Assists;
	public readonly float DamageDealt;

	public StatsSnapshot(float startTime, Dictionary<InGameStatId, float> values, Dictionary<InGameStatId, float> maxValues, uint deathStreak, uint killStreak, float damageTaken, float assists, float damageDealt)
	{
		StartTime = startTime;
		// Values and MaxValues keep the caller's dictionaries, not copies; readonly stops
		// reassignment only, so later edits to those dictionaries show here.
		Values = values;
		MaxValues = maxValues;
		DeathStreak = deathStreak;
		KillStreak = killStreak;
		DamageTaken = damageTaken;
		Assists = assists;
		DamageDealt = damageDealt;
	}
}
