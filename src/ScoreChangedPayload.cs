using System.IO;

/// <summary>
/// A player's new score, as the battle server forwards it.
/// </summary>
internal sealed class ScoreChangedPayload : BinarySerializable
{
	public int PlayerId;
	public int Score;

	public ScoreChangedPayload(int playerId, int score)
	{
		PlayerId = playerId;
		Score = score;
	}

	public ScoreChangedPayload(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Wire format: PlayerId then Score, Int32 each, 8 bytes; Deserialize reads them in
				// this order.
				writer.Write(PlayerId);
				writer.Write(Score);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		// Data shorter than 8 bytes throws EndOfStreamException; bytes past the eighth are
		// ignored.
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			PlayerId = reader.ReadInt32();
			Score = reader.ReadInt32();
		}
	}
}
