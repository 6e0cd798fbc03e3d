using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for the name of the player's account.
/// </summary>
internal sealed class UserNameRequest : WebServiceRequest<string>
{
	public UserNameRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 5;
	}

	protected override string ParseResponse(OperationResponse response)
	{
		return (string)response[1];
	}
}
