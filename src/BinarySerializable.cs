/// <summary>
/// A payload that writes itself to bytes and reads itself back; the byte constructor reads at once.
/// </summary>
internal abstract class BinarySerializable
{
	protected BinarySerializable()
	{
	}

	protected BinarySerializable(byte[] binary)
	{
		Deserialize(binary);
	}

	public abstract byte[] Serialize();

	public abstract void Deserialize(byte[] binary);
}
