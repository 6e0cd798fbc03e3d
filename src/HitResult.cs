/// <summary>
/// Where a cast hit.
/// </summary>
internal struct HitResult
{
}
