/// <summary>
/// Mutable pair holding a cube type and whether it is selected.
/// </summary>
internal sealed class CubeSelection
{
    public CubeTypeID CubeType;
    public bool IsSelected;
}
