/// <summary>
/// The player's league status: the league, the stars in it and whether the player has played.
/// </summary>
internal sealed class NetworkReply
{
	readonly uint league;
	readonly uint stars;
	readonly bool hasPlayed;

	public NetworkReply(uint league, uint stars, bool hasPlayed)
	{
		this.league = league;
		this.stars = stars;
		this.hasPlayed = hasPlayed;
	}

	public uint GetLeague()
	{
		return league;
	}

	public uint GetStars()
	{
		return stars;
	}

	public bool GetHasPlayed()
	{
		return hasPlayed;
	}
}
