/// <summary>
/// The player a kill bonus is asked for.
/// </summary>
internal sealed class baj : PlayerIdPayload
{
	public baj(int playerid) : base(playerid)
	{
	}

	public baj(byte[] data) : base(data)
	{
	}
}
