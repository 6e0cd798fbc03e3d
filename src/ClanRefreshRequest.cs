using SocialServiceLayer.Photon;

/// <summary>
/// The player was removed from their clan.
/// </summary>
internal sealed class ClanRefreshRequest : EmptyEventListener<ClanRefreshRequest>, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.RemovedFromClan;
	}
}
