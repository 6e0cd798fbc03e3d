using System.Collections.Generic;

/// <summary>
/// How each tower is shown on the HUD: as the local player's team's or the other's.
/// </summary>
internal sealed class TowerPresentation
{
	readonly Dictionary<int, bool> allied = new Dictionary<int, bool>();

	public void ChangeTeam(bool isAlly, int towerId)
	{
		allied[towerId] = isAlly;
	}

	public bool IsShownAsAlly(int towerId)
	{
		bool isAlly;
		return allied.TryGetValue(towerId, out isAlly) && isAlly;
	}
}
