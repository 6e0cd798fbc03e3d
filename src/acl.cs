using UnityEngine;

/// <summary>
/// Feature switches: a feature is on unless the player's settings switch it off, with 0 under its
/// name.
/// </summary>
internal static class acl
{
	public static bool nbf(string feature)
	{
		return PlayerPrefs.GetInt(feature, 1) != 0;
	}
}
