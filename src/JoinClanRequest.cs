using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Joins the named clan and answers it with its members; the cached own clan is dropped.
/// </summary>
internal sealed class JoinClanRequest : RequestBase<ClanDataResponse>, IServiceRequest<string>
{
	string clanName;

	public JoinClanRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(string name)
	{
		clanName = name;
	}

	protected override byte GetOperationCode()
	{
		return 31;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object> { { 31, clanName } } };
	}

	protected override ClanDataResponse ParseResponse(OperationResponse response)
	{
		// Parameters 36, 31, 32, 34 and 33 hold members, name, description, type and avatar. The
		// type must arrive boxed as int for this unboxing to succeed.
		Hashtable[] entries = (Hashtable[])response.Parameters[36];
		ClanMember[] members = new ClanMember[entries.Length];
		for (int i = 0; i < entries.Length; i++)
			members[i] = ClanMember.Deserialize(entries[i]);
		// The cache is cleared only after the reply parses, so a malformed response leaves the
		// cached clan in place.
		ClanCache.currentClan = null;
		return new ClanDataResponse(new ClanInfo((string)response.Parameters[31], (string)response.Parameters[32], (SocialServiceLayer.ClanType)(int)response.Parameters[34], (byte[])response.Parameters[33], members.Length), members);
	}
}
