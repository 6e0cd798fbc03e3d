using System.IO;

/// <summary>
/// The player who heals itself.
/// </summary>
internal sealed class my : BinarySerializable
{
	public int PlayerId;

	public my(int playerid)
	{
		PlayerId = playerid;
	}

	public my(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(PlayerId);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			PlayerId = reader.ReadInt32();
	}
}
