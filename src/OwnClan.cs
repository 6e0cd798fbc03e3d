/// <summary>
/// The player's own clan as the clan cache holds it; none also drops its cached members.
/// </summary>
internal sealed class OwnClan : IOwnClan
{
	public void SetClan(ClanInfo clan)
	{
		ClanCache.currentClan = clan;
		if (clan == null)
			ClanCache.membersByName = null;
	}
}
