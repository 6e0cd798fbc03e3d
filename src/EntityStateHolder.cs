/// <summary>
/// The state part of a player entity.
/// </summary>
internal interface EntityStateHolder
{
}
