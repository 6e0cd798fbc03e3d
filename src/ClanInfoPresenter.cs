using System;
using Svelto.ServiceLayer;
using Svelto.Tasks;

/// <summary>
/// The clan's name, description, type and avatar.
/// </summary>
internal sealed class ClanInfoPresenter : ClanPresenter
{
	ClanInfo clanInfo;

	public ClanInfoPresenter(ServiceRequestFactory requests) : base(requests)
	{
	}

	public ClanInfo GetClanInfo()
	{
		return clanInfo;
	}

	/// <summary>
	/// Shows the player's own clan, named clanId, read afresh from the server unless known is
	/// given; loaded runs once it is shown.
	/// </summary>
	public void Reload(string clanId, ClanInfo known, Action loaded)
	{
		Configure(ClanViewMode.YourClan, clanId);
		if (known != null)
		{
			clanInfo = known;
			if (loaded != null)
				loaded();
			return;
		}
		ClanCache.currentClan = null;
		TaskRunner.Instance.Run(LoadThen(loaded));
	}

	System.Collections.IEnumerator LoadThen(Action loaded)
	{
		yield return LoadData();
		if (loaded != null)
			loaded();
	}

	protected override void OnLoaded(ClanDataResponse clan)
	{
		clanInfo = clan == null ? null : clan.ClanInfo;
	}
}
