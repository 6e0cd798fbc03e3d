/// <summary>
/// A grid position packed into three bytes.
/// </summary>
internal struct Byte3
{
	public byte x;
	public byte y;
	public byte z;

	public Byte3(byte x, byte y, byte z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}
}
