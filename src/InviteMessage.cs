/// <summary>
/// Asks to invite the player it names.
/// </summary>
internal sealed class InviteMessage
{
	readonly string inviteCode;

	public InviteMessage(string inviteCode)
	{
		this.inviteCode = inviteCode;
	}

	public string GetInviteCode()
	{
		return inviteCode;
	}
}
