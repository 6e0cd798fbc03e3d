using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the lobby for the statistics of one of the player's robots, by robot id; without an id
/// the lobby has no robot to answer for, and the request fails.
/// </summary>
internal sealed class RobotStatsRequest : LobbyServiceRequest<PlayerStatsResponse>, IChapterRequest
{
	uint? robotId;
	bool done;

	public RobotStatsRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public bool isDone
	{
		get { return done; }
	}

	public void Inject(uint? robot)
	{
		robotId = robot;
	}

	protected override byte GetOperationCode()
	{
		return 48;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		OperationRequest request = new OperationRequest { Parameters = new Dictionary<byte, object>() };
		if (robotId.HasValue)
			request.Parameters[1] = robotId.Value;
		return request;
	}

	protected override PlayerStatsResponse ParseResponse(OperationResponse response)
	{
		done = true;
		List<MovementCategory> movement = new List<MovementCategory>();
		foreach (string name in (string[])response.Parameters[2])
			movement.Add((MovementCategory)Enum.Parse(typeof(MovementCategory), name));
		List<ItemCategory> weapons = new List<ItemCategory>();
		foreach (string name in (string[])response.Parameters[3])
			weapons.Add((ItemCategory)Enum.Parse(typeof(ItemCategory), name));
		return new PlayerStatsResponse { CubeCount = (uint)response.Parameters[1], MovementCategories = movement, Weapons = new WeaponLoadout(weapons) };
	}
}
