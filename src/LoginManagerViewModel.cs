using System.Collections.Generic;

/// <summary>
/// The friend list pages held so far, and the total the server reported.
/// </summary>
internal sealed class LoginManagerViewModel
{
	public readonly List<Friend> friends = new List<Friend>();
	public int totalCount;
}
