using System.Collections.Generic;

/// <summary>
/// Keeps which sub-menu a player has open, by the grid key it belongs to. A sub-menu with chunks
/// to show at another key than the open one leads back to the player, and switching opens it.
/// </summary>
internal sealed class SubMenuSwapEngine
{
	Int3 openKey = Int3.zero;

	public bool DoesSubMenuReturnsToPlayer(HashSet<ChunkDamageInfo> subMenus, Int3 key)
	{
		return subMenus.Count > 0 && key != openKey;
	}

	public void SwitchSubMenuForPlayer(HashSet<ChunkDamageInfo> subMenus, Int3 key)
	{
		openKey = key;
	}
}
