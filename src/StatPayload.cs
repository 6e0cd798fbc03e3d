using System.Collections.Generic;
using System.IO;

/// <summary>
/// Counts of cubes by player and cube type: per player its id and its types, per type the type and
/// its count.
/// </summary>
internal sealed class StatPayload : BinarySerializable
{
	Dictionary<int, Dictionary<uint, uint>> cubeCounts = new Dictionary<int, Dictionary<uint, uint>>();

	public StatPayload()
	{
	}

	public StatPayload(Dictionary<int, Dictionary<uint, uint>> cubeCounts)
	{
		SetData(cubeCounts);
	}

	public StatPayload(byte[] data) : base(data)
	{
	}

	/// <summary>
	/// The counts are kept by reference, not copied.
	/// </summary>
	public void SetData(Dictionary<int, Dictionary<uint, uint>> counts)
	{
		cubeCounts = counts;
	}

	public Dictionary<int, Dictionary<uint, uint>> GetCubeCountsByPlayer()
	{
		return cubeCounts;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(cubeCounts.Count);
				foreach (KeyValuePair<int, Dictionary<uint, uint>> player in cubeCounts)
				{
					writer.Write(player.Key);
					writer.Write(player.Value.Count);
					foreach (KeyValuePair<uint, uint> cube in player.Value)
					{
						writer.Write(cube.Key);
						writer.Write(cube.Value);
					}
				}
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		cubeCounts = new Dictionary<int, Dictionary<uint, uint>>();
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			for (int players = reader.ReadInt32(); players > 0; players--)
			{
				Dictionary<uint, uint> counts = cubeCounts[reader.ReadInt32()] = new Dictionary<uint, uint>();
				for (int types = reader.ReadInt32(); types > 0; types--)
					counts[reader.ReadUInt32()] = reader.ReadUInt32();
			}
		}
	}
}
