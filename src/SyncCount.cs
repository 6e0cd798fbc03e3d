/// <summary>
/// A count to sync with the lobby; GetCount is its value.
/// </summary>
internal sealed class SyncCount
{
	readonly uint value;

	public SyncCount(uint value)
	{
		this.value = value;
	}

	public uint GetCount()
	{
		return value;
	}
}
