using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.DataStructures;

/// <summary>
/// Loads the players of the coming match from the lobby, by name, each with the robot it brings.
/// </summary>
internal sealed class PlayerMatchDependecyRequest : LobbyServiceRequest<ReadOnlyDictionary<string, PlayerDataDependency>>
{
	public PlayerMatchDependecyRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 60;
	}

	protected override ReadOnlyDictionary<string, PlayerDataDependency> ParseResponse(OperationResponse response)
	{
		Dictionary<string, PlayerDataDependency> players = new Dictionary<string, PlayerDataDependency>();
		string[] names = (string[])response.Parameters[1];
		string[] robots = (string[])response.Parameters[2];
		for (int i = 0; i < names.Length; i++)
			players[names[i]] = new PlayerDataDependency { PlayerName = names[i], RobotName = robots[i] };
		return new ReadOnlyDictionary<string, PlayerDataDependency>(players);
	}
}
