/// <summary>
/// The targets of a battle.
/// </summary>
internal interface TargetRegistry
{
}
