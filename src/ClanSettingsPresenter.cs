using Svelto.ServiceLayer;

/// <summary>
/// The clan's settings: its type, as its type list holds it, and its description.
/// </summary>
internal sealed class ClanSettingsPresenter : ClanPresenter
{
	public ClanTypeDataContainer clanType;
	public string description;

	public ClanSettingsPresenter(ServiceRequestFactory requests) : base(requests)
	{
	}

	protected override void OnLoaded(ClanDataResponse clan)
	{
		clanType = clan == null ? null : new ClanTypeDataContainer(clan.ClanInfo.ClanType);
		description = clan == null ? string.Empty : clan.ClanInfo.ClanDescription;
	}
}
