/// <summary>
/// Holds two ints, a key and a source reference.
/// </summary>
struct SpawnRecord
{
    public int X;
    public int Y;
    public OwnerReference Source;
    public uint Key;

    public SpawnRecord(int x, int y, uint key, OwnerReference source)
    {
        X = x;
        Y = y;
        Key = key;
        Source = source;
    }
}
