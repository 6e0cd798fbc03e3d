/// <summary>
/// The player's three profile ranges and stats; the copy constructor makes an equal result.
/// </summary>
internal sealed class ProfileResult
{
	public readonly Point2 FirstRange;
	public readonly Point2 SecondRange;
	public readonly Point2 ThirdRange;
	public readonly ProfileStats Stats;

	public ProfileResult(Point2 firstRange, Point2 secondRange, Point2 thirdRange, ProfileStats stats)
	{
		FirstRange = firstRange;
		SecondRange = secondRange;
		ThirdRange = thirdRange;
		Stats = stats;
	}

	public ProfileResult(ProfileResult other) : this(new Point2(other.FirstRange), new Point2(other.SecondRange), new Point2(other.ThirdRange), other.Stats)
	{
	}
}
