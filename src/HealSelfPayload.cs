/// <summary>
/// The player who heals itself.
/// </summary>
internal sealed class HealSelfPayload : PlayerIdPayload
{
	public HealSelfPayload(int playerid) : base(playerid)
	{
	}

	public HealSelfPayload(byte[] data) : base(data)
	{
	}
}
