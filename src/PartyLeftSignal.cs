using SocialServiceLayer.Photon;

/// <summary>
/// A member left the player's platoon.
/// </summary>
internal sealed class PartyLeftSignal : EmptyEventListener<PartyLeftSignal>, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonMemberLeft;
	}
}
