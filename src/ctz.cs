/// <summary>
/// One friend invite as listed.
/// </summary>
internal sealed class ctz
{
	public readonly Friend agyo;

	public ctz(Friend friend)
	{
		agyo = friend;
	}
}
