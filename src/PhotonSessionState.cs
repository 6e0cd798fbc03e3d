using System.Collections.Generic;

/// <summary>
/// What this session has already learnt from the lobby; null means not asked yet, and the
/// requests answer from here instead of asking again.
/// </summary>
internal static class PhotonSessionState
{
	public static CommanderAvatarDependency Name;
	public static CommanderImageDependency AvatarId;
	public static bool StrafeRunToggle;
	public static bool DodgeToggle;
	public static bool BarrelRollToggle;
	public static Dictionary<uint, CubeRarityData> CubeRarities;
	public static Dictionary<int, WeaponStatsData> WeaponStats;
	public static ProfileResult cachedProfile;
	public static string[] cachedStrings;
	public static PlayerFlags? cachedPlayerFlags;
	public static uint? cachedMatchGameId;
	public static uint? cachedMatchThird;
	public static uint? cachedMatchFirst;
	public static bool? cachedMatchSecond;
	public static uint[] syncedCounts;
	public static Dictionary<uint, RobotCache> robotCaches = new Dictionary<uint, RobotCache>();
	public static Dictionary<uint, SlotState> slots = new Dictionary<uint, SlotState>();
	public static List<uint> selectedSlots = new List<uint>();

	/// <summary>
	/// The data cached for one robot.
	/// </summary>
	internal sealed class RobotCache
	{
		public object ameh;
		public object amek;
		public object amem;
		public object amei;
	}

	/// <summary>
	/// A garage slot as the garage shows it: its robot's name and model.
	/// </summary>
	internal sealed class SlotState
	{
		public string name;
		public MachineModel machineModel;
	}
}
