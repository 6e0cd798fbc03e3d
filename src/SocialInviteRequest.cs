using ExitGames.Client.Photon;

/// <summary>
/// Fetches the player's platoon and keeps it as the cached platoon status; an answer without a
/// platoon gives an empty status.
/// </summary>
internal sealed class SocialInviteRequest : RequestBase<ClanStatusUpdate>
{
	public SocialInviteRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 40;
	}

	protected override ClanStatusUpdate ParseResponse(OperationResponse response)
	{
		ClanStatusUpdate status = new ClanStatusUpdate();
		if (response.Parameters.ContainsKey(16))
			status = new ClanStatusUpdate((string)response.Parameters[16], (string)response.Parameters[17], (ReadyStates[])response.Parameters[18]);
		ClanCache.sharedCache = status;
		return (ClanStatusUpdate)status.Clone();
	}
}
