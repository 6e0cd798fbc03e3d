using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Asks the web services for their clock in ticks.
/// </summary>
internal sealed class ClockSyncRequest : WebServiceRequest<long>, bbw
{
	bool broadcast;

	public ClockSyncRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(bool dependency)
	{
		broadcast = dependency;
	}

	protected override byte GetOperationCode()
	{
		return 1;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 2, broadcast } } };
	}

	protected override long ParseResponse(OperationResponse response)
	{
		return (long)response[1];
	}
}
