/// <summary>
/// Holds the player's own clan.
/// </summary>
internal interface IOwnClan
{
	void SetClan(ClanInfo clan);
}
