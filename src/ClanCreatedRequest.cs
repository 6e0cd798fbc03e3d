using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Makes a clan with the player as its leader, from the name, description and type given; the
/// new clan is also dispatched under this request's type, and the cached own clan dropped.
/// </summary>
internal sealed class ClanCreatedRequest : RequestBase<ClanCreationResult>, IServiceRequest<ClanInfo>
{
	ClanInfo clan;

	public ClanCreatedRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(ClanInfo newClan)
	{
		clan = newClan;
	}

	protected override byte GetOperationCode()
	{
		return 30;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object> { { 31, clan.ClanName }, { 32, clan.ClanDescription }, { 34, (int)clan.ClanType } } };
	}

	protected override ClanCreationResult ParseResponse(OperationResponse response)
	{
		ClanCreationResult result = new ClanCreationResult((string)response.Parameters[31]);
		ClanCache.currentClan = null;
		EventDispatcher.GetInstance().Dispatch<ClanCreatedRequest, ClanCreationResult>(result);
		return result;
	}
}
