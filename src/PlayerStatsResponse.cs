using System.Collections.Generic;

/// <summary>
/// A robot's statistics as a service answers them: its cube count (adjp), the kinds of movement
/// part it moves by (adjq) and the weapons it carries (adjs).
/// </summary>
internal class PlayerStatsResponse
{
	public uint adjp;
	public List<MovementCategory> adjq;
	public WeaponLoadout adjs;
}
