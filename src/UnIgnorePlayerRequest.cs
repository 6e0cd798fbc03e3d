/// <summary>
/// Takes a player off the ignore list; answered as the ignore request is.
/// </summary>
internal sealed class UnIgnorePlayerRequest : IgnoreFriendRequest
{
	protected override byte GetOperationCode()
	{
		return 3;
	}
}
