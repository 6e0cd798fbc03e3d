using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A player joined the player's platoon: its listeners hear who, and the platoon's current members
/// become the cached platoon status, dispatched as a clan status update.
/// </summary>
internal sealed class FriendAddedSignal : PlayerNameEventListener, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonMemberJoined;
	}

	protected override void OnEventReceived(EventData eventData)
	{
		base.OnEventReceived(eventData);
		EventDispatcher.GetInstance().Dispatch<ClanStatusRequest, ClanStatusUpdate>(SocialInviteRequest.Cache(eventData.Parameters));
	}
}
