using System;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for a level-up the player has not seen yet: whether there is one, the
/// level reached, the CPU it unlocks and the level before it. The answer marks it seen.
/// </summary>
internal sealed class GetCPULevelUpDetails : WebServiceRequest<ConnectionFlags>
{
	public GetCPULevelUpDetails() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 12;
	}

	protected override ConnectionFlags ParseResponse(OperationResponse response)
	{
		return new ConnectionFlags
		{
			HasLevelUp = (bool)response.Parameters[1],
			Level = Convert.ToUInt32(response.Parameters[2]),
			UnlockedCpu = Convert.ToUInt32(response.Parameters[3]),
			PreviousLevel = Convert.ToUInt32(response.Parameters[4])
		};
	}
}
