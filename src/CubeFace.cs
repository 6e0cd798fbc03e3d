/// <summary>
/// One face of a cube.
/// </summary>
internal struct CubeFace
{
}
