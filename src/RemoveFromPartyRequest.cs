/// <summary>
/// Removes a player from the player's platoon, or takes back their invite.
/// </summary>
internal sealed class RemoveFromPartyRequest : PlayerNameRequest
{
	protected override byte GetOperationCode()
	{
		return 44;
	}
}
