using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Does an action to a clan member and answers the members after it; the members and the action
/// are also dispatched under this request's type.
/// </summary>
internal sealed class ClanMembersRequest : RequestBase<ClanMember[]>, IServiceRequest<MembersOperationResult>
{
	MembersOperationResult operation;

	public ClanMembersRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(MembersOperationResult memberOperation)
	{
		operation = memberOperation;
	}

	protected override byte GetOperationCode()
	{
		return 37;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object> { { 1, operation.PlayerName }, { 2, (int)operation.Action } } };
	}

	protected override ClanMember[] ParseResponse(OperationResponse response)
	{
		Hashtable[] entries = (Hashtable[])response.Parameters[36];
		ClanMember[] members = new ClanMember[entries.Length];
		for (int i = 0; i < entries.Length; i++)
			members[i] = ClanMember.Deserialize(entries[i]);
		ClanCache.membersByName = null;
		EventDispatcher.GetInstance().Dispatch<ClanMembersRequest, KeyValuePair<ClanMember[], MembersOperationResult>>(new KeyValuePair<ClanMember[], MembersOperationResult>(members, operation));
		return members;
	}
}
