/// <summary>
/// Takes the player's ready back.
/// </summary>
internal sealed class PartyUnreadyRequest : ValuelessSocialRequest
{
	public PartyUnreadyRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 43;
	}
}
