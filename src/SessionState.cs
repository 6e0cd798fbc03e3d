/*
 * Holds process-wide session data in static fields that any code can read and write. The nullable
 * fields start null, meaning not yet set, and clanInfoByName is reachable only through its getter
 * and setter.
 */
using System;
using System.Collections.Generic;
using LobbyServiceLayer;
using Svelto.DataStructures;

internal static class SessionState
{
	public static NetworkConfig NetworkConfiguration;
	public static ReadOnlyDictionary<string, PlayerDataDependency> PlayerDataDependencies;
	public static ReadOnlyDictionary<string, AvatarData> ConfigurationByKey;
	private static ReadOnlyDictionary<string, ClanInfo> clanInfoByName;
	public static string connectionToken = null;
	public static int? connectionPort = null;
	public static string serverRegion = null;
	public static GameModeType? GameMode = null;
	public static byte[] clanAvatarBytes = null;
	public static byte[] platoonAvatarBytes = null;
	public static int? clanId = null;
	public static HashSet<int> friendIds = null;
	/// <summary>
	/// Set when the type's static fields initialize, which happens no later than first use of the
	/// class.
	/// </summary>
	public static DateTime StartedAtUtc = DateTime.UtcNow;

	public static ReadOnlyDictionary<string, ClanInfo> GetClanInfoByName()
	{
		return clanInfoByName;
	}

	public static void SetClanInfoByName(ReadOnlyDictionary<string, ClanInfo> value)
	{
		clanInfoByName = value;
	}
}
