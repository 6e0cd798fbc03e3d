using System.IO;

/// <summary>
/// A fusion tower and the team that captured it.
/// </summary>
internal sealed class TowerRequest : BinarySerializable
{
	int towerId;
	int teamId;

	public TowerRequest(int towerId, int teamId)
	{
		this.towerId = towerId;
		this.teamId = teamId;
	}

	public TowerRequest(byte[] data) : base(data)
	{
	}

	public int GetTowerId()
	{
		return towerId;
	}

	public int GetTeamId()
	{
		return teamId;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Wire format: tower id then team id, Int32 each, 8 bytes; Deserialize reads them
				// in this order.
				writer.Write(towerId);
				writer.Write(teamId);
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
			towerId = reader.ReadInt32();
			teamId = reader.ReadInt32();
		}
	}
}
