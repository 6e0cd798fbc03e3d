using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for the player's league status. ProcessRequest prepares the operation
/// that Execute sends, so it comes first.
/// </summary>
internal sealed class LeagueStatusRequest : WebServiceRequest<NetworkReply>, IProcessableRequest
{
	OperationRequest prepared;

	public LeagueStatusRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void ProcessRequest()
	{
		prepared = new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object>() };
	}

	protected override byte GetOperationCode()
	{
		return 13;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return prepared;
	}

	protected override NetworkReply ParseResponse(OperationResponse response)
	{
		return new NetworkReply(Convert.ToUInt32(response.Parameters[1]), Convert.ToUInt32(response.Parameters[2]), (bool)response.Parameters[3]);
	}
}
