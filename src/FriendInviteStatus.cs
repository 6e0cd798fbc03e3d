/// <summary>
/// Where a friend list entry stands: a friend, an invite sent to them, an invite from them
/// waiting for an answer, or not known yet.
/// </summary>
internal enum FriendInviteStatus
{
	Unknown,
	InviteSent,
	InvitePending,
	Accepted
}
