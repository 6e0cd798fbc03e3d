using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A platoon invite arrived: its listeners hear it as the pending invite, with the platoon's
/// leader (parameter 1), name (16) and size (18).
/// </summary>
internal sealed class PartyUpdatedEvent : SocialEventListenerBase<PartyStatus>, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonInviteReceived;
	}

	protected override void OnEventReceived(EventData eventData)
	{
		DispatchEvent(new PartyStatus((string)eventData.Parameters[1], (string)eventData.Parameters[16], (int)eventData.Parameters[18]));
	}
}
