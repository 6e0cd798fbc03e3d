/// <summary>
/// Invites a player into the player's platoon.
/// </summary>
internal sealed class ClanJoinRequest : PlayerNameRequest
{
	protected override byte GetOperationCode()
	{
		return 41;
	}
}
