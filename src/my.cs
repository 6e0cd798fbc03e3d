/// <summary>
/// The player who heals itself.
/// </summary>
internal sealed class my : PlayerIdPayload
{
	public my(int playerid) : base(playerid)
	{
	}

	public my(byte[] data) : base(data)
	{
	}
}
