/// <summary>
/// Identifies a type of cube.
/// </summary>
internal struct CubeTypeID
{
}
