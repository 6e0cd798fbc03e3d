using ExitGames.Client.Photon;

/// <summary>
/// Loads the player's account from the web services.
/// </summary>
internal sealed class AccountRequest : WebServiceRequest<bmw>, atx
{
	public AccountRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 5;
	}

	protected override bmw ParseResponse(OperationResponse response)
	{
		return new bmw((string)response[1]);
	}
}
