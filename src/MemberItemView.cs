/// <summary>
/// One clan member in the list, with its party invite button.
/// </summary>
internal class MemberItemView
{
	public readonly ClanMember Member;
	public bool inviteEnabled;

	public MemberItemView(ClanMember member)
	{
		Member = member;
	}

	public bool OnlineStatus
	{
		get { return Member.IsOnline(); }
	}

	public void SetInviteEnabled(bool enabled)
	{
		inviteEnabled = enabled;
	}
}
