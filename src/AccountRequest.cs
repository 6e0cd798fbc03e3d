using ExitGames.Client.Photon;

/// <summary>
/// Loads the player's account from the web services.
/// </summary>
internal sealed class AccountRequest : WebServiceRequest<AccountData>, IAccountRequest
{
	public AccountRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 5;
	}

	protected override AccountData ParseResponse(OperationResponse response)
	{
		return new AccountData((string)response[1]);
	}
}
