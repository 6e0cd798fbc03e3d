using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.DataStructures;

/// <summary>
/// Loads the players of the coming match from the lobby, by name.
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
		foreach (string name in (string[])response.Parameters[1])
			players[name] = new PlayerDataDependency();
		return new ReadOnlyDictionary<string, PlayerDataDependency>(players);
	}
}
