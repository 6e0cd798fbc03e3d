/// <summary>
/// Casts cubes into a grid.
/// </summary>
internal interface ICubeCaster
{
}
