/// <summary>
/// The team of an entity.
/// </summary>
internal interface TeamState
{
}
