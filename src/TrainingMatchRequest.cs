using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the lobby for a training match of a mode, on a map.
/// </summary>
internal sealed class TrainingMatchRequest : PhotonRequestBase
{
	readonly GameModeType mode;
	readonly string map;

	public TrainingMatchRequest(GameModeType mode, string map) : base(string.Empty, string.Empty, 0)
	{
		this.mode = mode;
		this.map = map;
	}

	protected override byte GetOperationCode()
	{
		return 62;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, (int)mode }, { 2, map } } };
	}
}
