using SocialServiceLayer.Photon;

/// <summary>
/// A player joined the player's platoon: its listeners hear who.
/// </summary>
internal sealed class FriendAddedSignal : PlayerNameEventListener, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.PlatoonMemberJoined;
	}
}
