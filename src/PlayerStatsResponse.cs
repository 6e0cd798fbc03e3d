using System.Collections.Generic;

/// <summary>
/// A robot's statistics as a service answers them: its cube count (CubeCount), the kinds of movement
/// part it moves by (MovementCategories) and the weapons it carries (Weapons).
/// </summary>
internal class PlayerStatsResponse
{
	public uint CubeCount;
	public List<MovementCategory> MovementCategories;
	public WeaponLoadout Weapons;
}
