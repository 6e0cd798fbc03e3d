/*
 * Converts the four viewport settings to and from a 16-byte block: two Int32 values followed by
 * two Single values, in BinaryWriter's little-endian layout. Serialize and Deserialize must keep
 * the same field order and types, or stored data reads back scrambled.
 */
using System.IO;

internal sealed class ViewportSerializer : BinarySerializable
{
    public ViewportRect Settings;

    public ViewportSerializer(int crateSubscription, int specialEffects, float musicVolume, float sfxVolume)
    {
        this.Settings = new ViewportRect(crateSubscription, specialEffects, musicVolume, sfxVolume);
    }

    public ViewportSerializer(ViewportRect settings)
    {
        this.Settings = settings;
    }

    public ViewportSerializer(byte[] binary)
        : base(binary)
    {
    }

    public override byte[] Serialize()
    {
        byte[] result;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
            {
                binaryWriter.Write(Settings.CrateSubscription);
                binaryWriter.Write(Settings.SpecialEffects);
                binaryWriter.Write(Settings.MusicVolume);
                binaryWriter.Write(Settings.SfxVolume);
                // BinaryWriter writes each value straight into the stream, so taking the array
                // before the writer is disposed already holds all 16 bytes.
                result = memoryStream.ToArray();
            }
        }
        return result;
    }

    public override void Deserialize(byte[] binary)
    {
        using (MemoryStream input = new MemoryStream(binary))
        {
            using (BinaryReader binaryReader = new BinaryReader(input))
            {
                // Fewer than 16 bytes makes a read throw EndOfStreamException; extra trailing
                // bytes are ignored.
                int crateSubscription = binaryReader.ReadInt32();
                int specialEffects = binaryReader.ReadInt32();
                float musicVolume = binaryReader.ReadSingle();
                float sfxVolume = binaryReader.ReadSingle();
                // Settings is replaced only after all four reads succeed, so a short buffer leaves
                // the previous settings in place.
                this.Settings = new ViewportRect(crateSubscription, specialEffects, musicVolume, sfxVolume);
            }
        }
    }
}
