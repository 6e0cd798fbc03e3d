using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for the player's cubes: the count of each cube type the player holds.
/// </summary>
internal sealed class LoadInventoryRequest : WebServiceRequest<Dictionary<uint, uint>>
{
	public LoadInventoryRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 17;
	}

	protected override Dictionary<uint, uint> ParseResponse(OperationResponse response)
	{
		return new Dictionary<uint, uint>((Dictionary<uint, uint>)response[1]);
	}
}
