/// <summary>
/// Pairs a uint id with a byte array payload, both public.
/// </summary>
internal sealed class DataChunk
{
    public uint Id;
    public byte[] Payload;

    public DataChunk(uint id, byte[] payload)
    {
        this.Id = id;
        this.Payload = payload;
    }
}
