/// <summary>
/// Where a cube type shows in build mode.
/// </summary>
internal enum BuildVisibility
{
}
