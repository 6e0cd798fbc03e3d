using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for the player's balance.
/// </summary>
internal sealed class BalanceSyncRequest : WebServiceRequest<long>, IBalanceSyncRequest
{
	bool broadcast;

	public BalanceSyncRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(bool dependency)
	{
		broadcast = dependency;
	}

	protected override byte GetOperationCode()
	{
		return 9;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		// The broadcast flag goes under parameter key 2, and the balance comes back under key 1.
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 2, broadcast } } };
	}

	protected override long ParseResponse(OperationResponse response)
	{
		// ToInt64 widens whichever numeric type the reply holds.
		return System.Convert.ToInt64(response[1]);
	}
}
