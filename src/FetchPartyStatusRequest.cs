using ExitGames.Client.Photon;

/// <summary>
/// Fetches the platoon invite waiting for the player, null when there is none; an invite found is
/// cached and answers later calls until the cache is cleared.
/// </summary>
internal sealed class FetchPartyStatusRequest : RequestBase<PartyStatus>, PartyStatusRequest
{
	public FetchPartyStatusRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void ClearCache()
	{
		ClanCache.platoonInvite = null;
	}

	public override void Execute()
	{
		if (ClanCache.platoonInvite == null)
			base.Execute();
		else if (GetAnswer() != null && GetAnswer().succeed != null)
			GetAnswer().succeed(ClanCache.platoonInvite);
	}

	protected override byte GetOperationCode()
	{
		return 46;
	}

	protected override PartyStatus ParseResponse(OperationResponse response)
	{
		if (response.Parameters.ContainsKey(1))
			ClanCache.platoonInvite = new PartyStatus((string)response.Parameters[1], (string)response.Parameters[16], (int)response.Parameters[18]);
		return ClanCache.platoonInvite;
	}
}
