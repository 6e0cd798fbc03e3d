using System.Collections.Generic;
using System.IO;

/// <summary>
/// The players who earned an assist on the local player's destruction.
/// </summary>
internal sealed class OpAssistBonus : BinarySerializable
{
	public List<int> Players;

	public OpAssistBonus(List<int> players)
	{
		Players = players;
	}

	public OpAssistBonus(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// Wire format: an Int32 count, then one Int32 per player, little-endian; two
				// players give 12 bytes.
				writer.Write(Players.Count);
				foreach (int player in Players)
					writer.Write(player);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		Players = new List<int>();
		// A zero or negative count gives an empty list; data shorter than the count says throws
		// EndOfStreamException.
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			for (int count = reader.ReadInt32(); count > 0; count--)
				Players.Add(reader.ReadInt32());
	}
}
