using UnityEngine;

/// <summary>
/// Feature switches: a feature is on unless the player's settings switch it off, with 0 under its
/// name.
/// </summary>
internal static class FeatureSwitches
{
	public static bool IsEnabled(string feature)
	{
		return PlayerPrefs.GetInt(feature, 1) != 0;
	}
}
