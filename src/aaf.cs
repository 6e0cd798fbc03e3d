/// <summary>
/// Holds the player's own clan.
/// </summary>
internal interface aaf
{
	void mkv(ClanInfo clan);
}
