/// <summary>
/// Item state that round-trips through a compact binary form: Serialize writes the fields in a
/// fixed order and Deserialize reads them back in that same order.
/// </summary>
internal sealed class ItemSnapshot : BinarySerializable
{
    public int Level;

    public int Tier;

    public int Slot;

    public Byte3 Tint;

    public ItemCategory Category;

    public ItemSnapshot(byte[] data) : base(data)
    {
    }

    public ItemSnapshot(int level, int tier, int slot, Byte3 tint, ItemCategory category)
    {
        Level = level;
        Tier = tier;
        Slot = slot;
        Tint = tint;
        Category = category;
    }

    public override byte[] Serialize()
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
        {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
            {
                // Level, Tier and Slot are cast to byte, so only their low 8 bits survive; a Level
                // of 300 comes back as 44.
                writer.Write((byte)Level);
                writer.Write((byte)Tier);
                writer.Write((byte)Slot);
                writer.Write(Tint.x);
                writer.Write(Tint.y);
                writer.Write(Tint.z);
                // BinaryWriter stores this as a 4-byte little-endian int, matching ReadInt32 in
                // Deserialize.
                writer.Write((int)Category);
                return stream.ToArray();
            }
        }
    }

    public override void Deserialize(byte[] data)
    {
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
            {
                Level = reader.ReadByte();
                Tier = reader.ReadByte();
                Slot = reader.ReadByte();
                // Tint is read back as three single bytes, so each component must have been
                // written as one byte for Category to line up.
                byte tintX = reader.ReadByte();
                byte tintY = reader.ReadByte();
                byte tintZ = reader.ReadByte();
                Tint = new Byte3(tintX, tintY, tintZ);
                Category = (ItemCategory)reader.ReadInt32();
            }
        }
    }
}
