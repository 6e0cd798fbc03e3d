/// <summary>
/// Leaves the player's platoon.
/// </summary>
internal sealed class LeavePartyRequest : ValuelessSocialRequest
{
	public LeavePartyRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 45;
	}
}
