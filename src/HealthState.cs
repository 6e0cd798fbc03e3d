/// <summary>
/// The health of an entity.
/// </summary>
internal interface HealthState
{
}
