using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A module that handles one social event, by its id. ClearPlatoonInvite drops the cached platoon invite, so
/// the next look at it asks the server.
/// </summary>
internal abstract class SocialEventHandlerBase
{
	protected SocialEventHandlerBase()
	{
		EventRegistry.GetInstance().GetSocialEvents()[(SocialEventCode)GetEventId()] = OnEventReceived;
	}

	public abstract int GetEventId();

	protected abstract void OnEventReceived(EventData eventData);

	protected void ClearPlatoonInvite()
	{
		ClanCache.platoonInvite = null;
	}
}
