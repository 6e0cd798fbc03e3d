/// <summary>
/// The cooldown of an entity's weapon.
/// </summary>
internal interface CooldownState
{
}
