using System.Collections;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the clan its section shows: the player's own, another by name, or none; a subclass keeps
/// what it presents of it.
/// </summary>
internal abstract class ClanPresenter
{
	protected readonly ServiceRequestFactory requests;
	ClanViewMode mode;
	string clanName;

	protected ClanPresenter(ServiceRequestFactory requests)
	{
		this.requests = requests;
	}

	public void Configure(ClanViewMode viewMode, string name)
	{
		mode = viewMode;
		clanName = name;
	}

	/// <summary>
	/// Ends once the clan has answered; a failed load keeps what was shown.
	/// </summary>
	public virtual IEnumerator LoadData()
	{
		bool answered = mode == ClanViewMode.NoClan;
		ServiceAnswer<ClanDataResponse> answer = new ServiceAnswer<ClanDataResponse>(clan => { OnLoaded(clan); answered = true; }, failure => answered = true);
		if (answered)
			OnLoaded(null);
		else if (mode == ClanViewMode.YourClan)
			((IServiceRequestFactory)requests).Create<IRequestHandler2>().SetAnswer(answer).Execute();
		else
			((IServiceRequestFactory)requests).Create<AnotherClanRequest, string>(clanName).SetAnswer(answer).Execute();
		while (!answered)
			yield return null;
	}

	/// <summary>
	/// Null when there is no clan to show.
	/// </summary>
	protected abstract void OnLoaded(ClanDataResponse clan);
}
