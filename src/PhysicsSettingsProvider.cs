/// <summary>
/// The physics settings of a battle.
/// </summary>
internal sealed class PhysicsSettingsProvider
{
}
