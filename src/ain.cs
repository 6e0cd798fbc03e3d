using System.Collections.Generic;

/// <summary>
/// Hands a presenter a new friend list.
/// </summary>
internal sealed class ain
{
	readonly IList<Friend> friends;

	public ain(IList<Friend> friends)
	{
		this.friends = friends;
	}

	public IList<Friend> oxq()
	{
		return friends;
	}
}
