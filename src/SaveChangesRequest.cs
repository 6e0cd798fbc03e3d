using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Sends the ids of the player's changes to the web services, which keep them.
/// </summary>
internal sealed class SaveChangesRequest : WebServiceRequest<ChangeSet>, ISaveChangesRequest
{
	ChangeSet changes;

	public SaveChangesRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(ChangeSet dependency)
	{
		changes = dependency;
	}

	protected override byte GetOperationCode()
	{
		return 4;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		int[] ids = new int[changes.Ids.Count];
		for (int i = 0; i < ids.Length; i++)
			ids[i] = changes.Ids[i];
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, ids } } };
	}

	protected override ChangeSet ParseResponse(OperationResponse response)
	{
		return changes;
	}
}
