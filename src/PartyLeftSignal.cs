using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A member left the player's platoon; the event carries nothing its listeners need, so they
/// hear the module itself.
/// </summary>
internal sealed class PartyLeftSignal : SocialEventListenerBase<PartyLeftSignal>, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonMemberLeft;
	}

	protected override void OnEventReceived(EventData eventData)
	{
		DispatchEvent(this);
	}
}
