/// <summary>
/// A change to a target in battle.
/// </summary>
internal struct TargetEvent
{
}
