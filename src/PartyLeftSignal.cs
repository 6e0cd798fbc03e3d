using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A member left the player's platoon, or the player left it: the platoon's current members (none
/// for the player) become the cached platoon status, dispatched as a clan status update.
/// </summary>
internal sealed class PartyLeftSignal : EmptyEventListener<PartyLeftSignal>, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonMemberLeft;
	}

	protected override void OnEventReceived(EventData eventData)
	{
		base.OnEventReceived(eventData);
		EventDispatcher.GetInstance().Dispatch<ClanStatusRequest, ClanStatusUpdate>(SocialInviteRequest.Cache(eventData.Parameters));
	}
}
