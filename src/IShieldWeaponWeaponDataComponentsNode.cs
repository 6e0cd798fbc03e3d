/// <summary>
/// A shield module, which draws power like a weapon.
/// </summary>
internal sealed class IShieldWeaponWeaponDataComponentsNode : IWeaponDataComponentsNode
{
}
