/// <summary>
/// Gives the your-clan view the presenters it shows.
/// </summary>
internal sealed class ClanViewBinder
{
	public void Bind(YourClanView view, ClanInfoPresenter info, ClanStatsPresenter stats, ClanMembersPresenter members, ClanSettingsPresenter settings)
	{
		view.info = info;
		view.stats = stats;
		view.members = members;
		view.settings = settings;
	}
}
