/// <summary>
/// Pairs a cube type identifier with an unsigned index value.
/// </summary>
internal sealed class CubeSpawnData
{
    public CubeTypeID CubeType;
    public uint Index;
}
