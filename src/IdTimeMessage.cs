/*
 * Binary message that pairs an id with an unsigned timestamp. Serialize writes the id as one byte
 * followed by the four-byte timestamp, and Deserialize reads them back in that order.
 */
using System;
using System.IO;

internal sealed class IdTimeMessage : BinarySerializable
{
    private int _id;
    private uint _timestamp;

    public IdTimeMessage(int id, uint timestamp)
    {
        SetId(id);
        SetTimestamp(timestamp);
    }

    public IdTimeMessage(byte[] data) : base(data)
    {
    }

    public int GetId()
    {
        return _id;
    }

    private void SetId(int id)
    {
        _id = id;
    }

    public uint GetTimestamp()
    {
        return _timestamp;
    }

    private void SetTimestamp(uint timestamp)
    {
        _timestamp = timestamp;
    }

    public override byte[] Serialize()
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // Convert.ToByte throws OverflowException for ids outside 0..255. BinaryWriter
                // writes little-endian, so id 7 with timestamp 1 gives the five bytes 07 01 00 00
                // 00.
                writer.Write(Convert.ToByte(GetId()));
                writer.Write(GetTimestamp());
                return stream.ToArray();
            }
        }
    }

    public override void Deserialize(byte[] data)
    {
        using (MemoryStream stream = new MemoryStream(data))
        {
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // Reading must follow the write order: one byte of id, then four bytes of
                // timestamp.
                SetId(Convert.ToInt32(reader.ReadByte()));
                SetTimestamp(reader.ReadUInt32());
            }
        }
    }
}
