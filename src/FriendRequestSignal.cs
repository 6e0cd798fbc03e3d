using SocialServiceLayer.Photon;

/// <summary>
/// A friend invite arrived: its listeners hear who sent it.
/// </summary>
internal sealed class FriendRequestSignal : PlayerNameEventListener, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.FriendInviteReceived;
	}
}
