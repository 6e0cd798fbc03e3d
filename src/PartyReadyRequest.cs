/// <summary>
/// Sets the player ready in their platoon: queued for the battle.
/// </summary>
internal sealed class PartyReadyRequest : ValuelessSocialRequest
{
	public PartyReadyRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 42;
	}
}
