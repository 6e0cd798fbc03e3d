using System.IO;

/// <summary>
/// An item scored for the team with its id.
/// </summary>
internal sealed class ItemDependency : BinarySerializable
{
	public int itemId;

	public ItemDependency(int itemid)
	{
		itemId = itemid;
	}

	public ItemDependency(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// The payload is 4 bytes, itemId in little-endian. Deserialize throws EndOfStreamException on
	/// shorter data.
	/// </summary>
	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(itemId);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			itemId = reader.ReadInt32();
	}
}
