/// <summary>
/// A weapon that shoots.
/// </summary>
internal sealed class IOwnedWeaponWeaponDataComponentsNode : IWeaponDataComponentsNode
{
}
