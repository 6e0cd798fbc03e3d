using System.Collections.Generic;

/// <summary>
/// Profile stats: how many, their values by name, and their range.
/// </summary>
internal sealed class ProfileStats
{
	public readonly int Count;
	public readonly Dictionary<string, object> Values;
	public readonly float Min;
	public readonly float Max;

	public ProfileStats(int count, Dictionary<string, object> values, float min, float max)
	{
		Count = count;
		Values = values;
		Min = min;
		Max = max;
	}
}
