/// <summary>
/// How an invite went: no error when it was sent.
/// </summary>
internal sealed class InviteResultMessage
{
	public readonly string error;

	public InviteResultMessage() : this(null)
	{
	}

	public InviteResultMessage(string error)
	{
		this.error = error;
	}
}
