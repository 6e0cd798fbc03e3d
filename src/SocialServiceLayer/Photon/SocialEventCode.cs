namespace SocialServiceLayer.Photon
{
	/// <summary>
	/// The events the social server raises.
	/// </summary>
	internal enum SocialEventCode : byte
	{
		FriendRemoved = 1,
		PlatoonDisbanded = 2,
		PlatoonInviteReceived = 3,
		PlatoonMemberJoined = 4,
		PlatoonMemberLeft = 5,
		FriendInviteReceived = 6,
		RemovedFromClan = 7
	}
}
