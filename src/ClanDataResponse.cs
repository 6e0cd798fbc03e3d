/// <summary>
/// A clan and its members, as the social server sent them.
/// </summary>
internal sealed class ClanDataResponse
{
	public readonly ClanInfo ClanInfo;
	public readonly ClanMember[] Members;

	public ClanDataResponse(ClanInfo clanInfo, ClanMember[] members)
	{
		ClanInfo = clanInfo;
		Members = members;
	}
}
