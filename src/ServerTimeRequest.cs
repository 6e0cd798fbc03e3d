using System;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for their clock; the answer is a UTC time.
/// </summary>
internal sealed class ServerTimeRequest : WebServiceRequest<DateTime>
{
	public ServerTimeRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 1;
	}

	protected override DateTime ParseResponse(OperationResponse response)
	{
		return new DateTime((long)response[1], DateTimeKind.Utc);
	}
}
