using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A social request about one player, sent by name, whose answer carries no value.
/// </summary>
internal abstract class PlayerNameRequest : ValuelessSocialRequest, IServiceRequest<string>
{
	string playerName;

	protected PlayerNameRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(string name)
	{
		playerName = name;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object> { { 1, playerName } } };
	}
}
