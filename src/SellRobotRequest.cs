using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Sells a robot of the garage.
/// </summary>
internal interface ISellRobotRequest : IServiceRequest<uint>, IAnswerOnComplete<uint>
{
}

/// <summary>
/// Asks the lobby to sell a robot; the answer is the sold robot's id.
/// </summary>
internal sealed class SellRobotRequest : LobbyServiceRequest<uint>, ISellRobotRequest
{
	uint robotId;

	public SellRobotRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(uint robot)
	{
		robotId = robot;
	}

	protected override byte GetOperationCode()
	{
		return 42;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, robotId } } };
	}

	protected override uint ParseResponse(OperationResponse response)
	{
		return Convert.ToUInt32(response.Parameters[1]);
	}
}
