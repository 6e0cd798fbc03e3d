using System.Collections.Generic;

/// <summary>
/// The entries recorded in this battle, in the order recorded.
/// </summary>
internal sealed class SpawnRecords
{
	readonly List<SpawnRecord> records = new List<SpawnRecord>();

	public void Add(SpawnRecord record)
	{
		records.Add(record);
	}

	public List<SpawnRecord> GetRecords()
	{
		return records;
	}
}
