/// <summary>
/// A clan the player made: its id, which is its name.
/// </summary>
internal sealed class ClanCreationResult
{
	public readonly string ClanId;
	public readonly string ClanName;

	public ClanCreationResult(string clanName)
	{
		ClanId = clanName;
		ClanName = clanName;
	}
}
