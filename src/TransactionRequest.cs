using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for the player's transaction setting: whether it is enabled, and whether
/// it is active for the player at all.
/// </summary>
internal sealed class TransactionRequest : WebServiceRequest<ToggleFlags>
{
	public TransactionRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 16;
	}

	protected override ToggleFlags ParseResponse(OperationResponse response)
	{
		return new ToggleFlags((bool)response[1], (bool)response[2]);
	}
}
