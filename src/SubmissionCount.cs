/// <summary>
/// How many robots the player has submitted to the shop, and how many it may.
/// </summary>
internal sealed class SubmissionCount
{
	readonly uint count;
	readonly uint maximum;

	public SubmissionCount(uint count, uint maximum)
	{
		this.count = count;
		this.maximum = maximum;
	}

	public uint GetCount()
	{
		return count;
	}

	public uint GetMaximum()
	{
		return maximum;
	}
}
