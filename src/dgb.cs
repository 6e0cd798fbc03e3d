using System.IO;

/// <summary>
/// A projectile an AI bot fires: the bot and its target.
/// </summary>
internal sealed class dgb : BinarySerializable
{
	public int umn;
	int targetId;

	public dgb(int botId, int targetId)
	{
		umn = botId;
		this.targetId = targetId;
	}

	public dgb(byte[] data) : base(data)
	{
	}

	public int ajte()
	{
		return targetId;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(umn);
				writer.Write(targetId);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			umn = reader.ReadInt32();
			targetId = reader.ReadInt32();
		}
	}
}
