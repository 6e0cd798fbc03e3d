using System.IO;

/// <summary>
/// A projectile an AI bot fires: the bot and its target.
/// </summary>
internal sealed class AiProjectilePayload : BinarySerializable
{
	public int BotId;
	int targetId;

	public AiProjectilePayload(int botId, int targetId)
	{
		BotId = botId;
		this.targetId = targetId;
	}

	public AiProjectilePayload(byte[] data) : base(data)
	{
	}

	public int GetTargetId()
	{
		return targetId;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// The layout is BotId, then targetId, at 4 bytes each.
				writer.Write(BotId);
				writer.Write(targetId);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			// Reads the two ints in the order Serialize writes them; data shorter than 8 bytes
			// makes ReadInt32 throw.
			BotId = reader.ReadInt32();
			targetId = reader.ReadInt32();
		}
	}
}
