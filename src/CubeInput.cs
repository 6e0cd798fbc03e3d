/// <summary>
/// Input for cube building.
/// </summary>
internal struct CubeInput
{
}
