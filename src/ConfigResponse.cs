using System.Collections.Generic;

/// <summary>
/// A friend list answer: the friends, whether more pages are to come (live), the server's total
/// and whether the merge failed.
/// </summary>
internal sealed class ConfigResponse
{
	public readonly IList<Friend> friends;
	public readonly bool liveData;
	public readonly int totalCount;
	public readonly bool error;

	public ConfigResponse(IList<Friend> friends, bool liveData, int totalCount, bool error)
	{
		this.friends = friends;
		this.liveData = liveData;
		this.totalCount = totalCount;
		this.error = error;
	}
}
