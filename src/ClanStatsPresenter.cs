using Svelto.ServiceLayer;

/// <summary>
/// How many members the clan has, and how many are online.
/// </summary>
internal sealed class ClanStatsPresenter : ClanPresenter
{
	public int memberCount;
	public int onlineCount;

	public ClanStatsPresenter(ServiceRequestFactory requests) : base(requests)
	{
	}

	protected override void OnLoaded(ClanDataResponse clan)
	{
		memberCount = onlineCount = 0;
		if (clan == null)
			return;
		memberCount = clan.ClanInfo.ClanSize;
		foreach (ClanMember member in clan.Members)
			if (member.IsOnline())
				onlineCount++;
	}
}
