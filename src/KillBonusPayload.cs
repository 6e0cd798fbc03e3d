/// <summary>
/// The player a kill bonus is asked for.
/// </summary>
internal sealed class KillBonusPayload : PlayerIdPayload
{
	public KillBonusPayload(int playerid) : base(playerid)
	{
	}

	public KillBonusPayload(byte[] data) : base(data)
	{
	}
}
