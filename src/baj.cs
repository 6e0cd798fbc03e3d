using System.IO;

/// <summary>
/// The player a kill bonus is asked for.
/// </summary>
internal sealed class baj : BinarySerializable
{
	public int PlayerId;

	public baj(int playerid)
	{
		PlayerId = playerid;
	}

	public baj(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(PlayerId);
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			PlayerId = reader.ReadInt32();
	}
}
