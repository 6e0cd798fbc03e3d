using System.Collections.Generic;
using System.IO;

/// <summary>
/// Binary layout: int32 entry count, then for each entry a BinaryWriter length-prefixed string key
/// followed by an int32 value.
/// </summary>
internal sealed class StringIntTable : BinarySerializable
{
	private Dictionary<string, int> entries;

	public StringIntTable(Dictionary<string, int> entries)
	{
		SetEntries(entries);
	}

	public StringIntTable(byte[] binary)
		: base(binary)
	{
	}

	public Dictionary<string, int> GetEntries()
	{
		return entries;
	}

	private void SetEntries(Dictionary<string, int> value)
	{
		entries = value;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
			{
				binaryWriter.Write(GetEntries().Count);
				// Entries are written in the dictionary's enumeration order. No particular order
				// is guaranteed, so byte output can differ for equal tables.
				using (Dictionary<string, int>.Enumerator enumerator = GetEntries().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, int> current = enumerator.Current;
						binaryWriter.Write(current.Key);
						binaryWriter.Write(current.Value);
					}
				}
				return memoryStream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] binary)
	{
		// Starts from an empty table, so entries from earlier calls are discarded.
		SetEntries(new Dictionary<string, int>());
		using (MemoryStream input = new MemoryStream(binary))
		{
			using (BinaryReader binaryReader = new BinaryReader(input))
			{
				int num = binaryReader.ReadInt32();
				for (int i = 0; i < num; i++)
				{
					string text = binaryReader.ReadString();
					int value = binaryReader.ReadInt32();
					// Add throws on a duplicate key, so a stream holding the same key twice fails
					// partway through.
					GetEntries().Add(text, value);
				}
			}
		}
	}
}
