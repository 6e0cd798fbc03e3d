/// <summary>
/// A count to sync with the lobby; mxk is its value.
/// </summary>
internal sealed class abt
{
	readonly uint value;

	public abt(uint value)
	{
		this.value = value;
	}

	public uint mxk()
	{
		return value;
	}
}
