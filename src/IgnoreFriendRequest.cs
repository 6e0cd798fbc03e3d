using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Adds a player to the ignore list. The answer holds the list as the server now keeps it, or,
/// when the server refused, why.
/// </summary>
internal class IgnoreFriendRequest : RequestBase<ISessionInfo>, IServiceRequest<string>
{
	string playerName;

	public IgnoreFriendRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(string name)
	{
		playerName = name;
	}

	protected override byte GetOperationCode()
	{
		return 2;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object> { { 1, playerName } } };
	}

	protected override ISessionInfo ParseResponse(OperationResponse response)
	{
		ISessionInfo answer = new ISessionInfo();
		answer.IsValid = (bool)response.Parameters[2];
		answer.errorMessage = (string)response.Parameters[3];
		answer.ignoreList = new HashSet<string>((string[])response.Parameters[1]);
		return answer;
	}
}
