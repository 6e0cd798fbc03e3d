using System.IO;

/// <summary>
/// A network payload that names one player: its id as an int32.
/// </summary>
internal abstract class PlayerIdPayload : BinarySerializable
{
	public int PlayerId;

	protected PlayerIdPayload(int playerid)
	{
		PlayerId = playerid;
	}

	protected PlayerIdPayload(byte[] data) : base(data)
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
