/*
 * Two-byte binary payload carrying a target sector and a selected sector, written and read in that
 * order.
 */
using System.IO;

internal sealed class BytePairPayload : BinarySerializable
{
    public int selectedSector = -1;

    public int targetSector = -1;

    public BytePairPayload(int targetSector, int selectedSector)
    {
        this.targetSector = targetSector;
        this.selectedSector = selectedSector;
    }

    public BytePairPayload(byte[] bytes) : base(bytes) { }

    public override byte[] Serialize()
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
            {
                // Each sector is written as a single byte, so only values 0–255 round-trip. The -1
                // default is written as 255 and reads back as 255, and 256 reads back as 0.
                binaryWriter.Write((byte)targetSector);
                binaryWriter.Write((byte)selectedSector);
                return memoryStream.ToArray();
            }
        }
    }

    public override void Deserialize(byte[] serializedType)
    {
        using (MemoryStream memoryStream = new MemoryStream(serializedType))
        {
            using (BinaryReader binaryReader = new BinaryReader(memoryStream))
            {
                targetSector = binaryReader.ReadByte();
                selectedSector = binaryReader.ReadByte();
            }
        }
    }
}
