/// <summary>
/// The armour of an entity.
/// </summary>
internal interface ArmorState
{
}
