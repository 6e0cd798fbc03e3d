/// <summary>
/// The team rules of a battle.
/// </summary>
internal interface FeatureFlags
{
}
