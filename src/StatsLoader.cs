using System.Collections.Generic;
using System.IO;

/// <summary>
/// Parses one match statistics snapshot from bytes in its constructor. GetData returns that
/// snapshot.
/// </summary>
internal sealed class StatsLoader
{
	private StatsSnapshot data;

	public StatsLoader(byte[] bytes)
	{
		using (MemoryStream inStream = new MemoryStream(bytes))
		{
			using (BinaryReader binaryReader = new BinaryReader(inStream))
			{
				// The stream is read strictly in this order: float start time, int32 count, count
				// records of (uint32 stat id, float, float), then float assists, float damage
				// dealt, float damage taken, uint32 kill streak, uint32 death streak. With count 2
				// that is 4 + 4 + 2*12 + 20 = 52 bytes. A shorter buffer makes BinaryReader throw
				// EndOfStreamException.
				float startTime = binaryReader.ReadSingle();
				Dictionary<InGameStatId, float> dictionary = new Dictionary<InGameStatId, float>();
				Dictionary<InGameStatId, float> dictionary2 = new Dictionary<InGameStatId, float>();
				int num = binaryReader.ReadInt32();
				for (int i = 0; i < num; i++)
				{
					// If a stat id repeats, the indexer assignment lets the later record overwrite
					// the earlier one in both dictionaries.
					InGameStatId key = (InGameStatId)binaryReader.ReadUInt32();
					float num2 = binaryReader.ReadSingle();
					float num3 = binaryReader.ReadSingle();
					dictionary[key] = num2;
					dictionary2[key] = num3;
				}
				float assists = binaryReader.ReadSingle();
				float damageDealt = binaryReader.ReadSingle();
				float damageTaken = binaryReader.ReadSingle();
				uint killStreak = binaryReader.ReadUInt32();
				uint deathStreak = binaryReader.ReadUInt32();
				// The constructor arguments come in a different order from the read order, so
				// match them by name when the layout changes.
				SetData(new StatsSnapshot(startTime, dictionary, dictionary2, deathStreak, killStreak, damageTaken, assists, damageDealt));
			}
		}
	}

	public StatsSnapshot GetData()
	{
		return data;
	}

	private void SetData(StatsSnapshot snapshot)
	{
		data = snapshot;
	}
}
