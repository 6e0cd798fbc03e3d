using System.IO;

/// <summary>
/// A player's new score, as the battle server forwards it.
/// </summary>
internal sealed class bas : BinarySerializable
{
	public int urs;
	public int urt;

	public bas(int playerId, int score)
	{
		urs = playerId;
		urt = score;
	}

	public bas(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(urs);
				writer.Write(urt);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			urs = reader.ReadInt32();
			urt = reader.ReadInt32();
		}
	}
}
