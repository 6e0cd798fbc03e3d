/// <summary>
/// Leaves the player's clan.
/// </summary>
internal sealed class LeaveClanRequest : ValuelessSocialRequest
{
	public LeaveClanRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 32;
	}
}
