/// <summary>
/// The items a party member's menu can offer.
/// </summary>
[System.Flags]
internal enum PartyPopupMenuItems
{
	LeaveParty = 1,
	ChangeAvatar = 2,
	CancelPendingInvitation = 4,
	RemoveFromParty = 8
}
