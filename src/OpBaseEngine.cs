using System.Collections.Generic;

/// <summary>
/// An engine that reads weapon stats: the weapon table this session learnt from the lobby, by item
/// id.
/// </summary>
internal abstract class OpBaseEngine
{
	protected Dictionary<int, WeaponStatsData> weaponStatsTable
	{
		get { return PhotonSessionState.WeaponStats; }
	}
}
