/// <summary>
/// The your-clan tab: it shows the clan, its numbers, its members and its settings as its
/// presenters hold them.
/// </summary>
internal sealed class YourClanView : ClanSectionViewBase
{
	internal ClanInfoPresenter info;
	internal ClanStatsPresenter stats;
	internal ClanMembersPresenter members;
	internal ClanSettingsPresenter settings;

	public string ClanName
	{
		get { return info.GetClanInfo() == null ? string.Empty : info.GetClanInfo().ClanName; }
	}
}
