using Svelto.ECS;

/// <summary>
/// What the power pool needs of a weapon: its owner, the component whose events mark its shots, and
/// the power a shot takes.
/// </summary>
internal abstract class IWeaponDataComponentsNode : NodeWithID
{
	public IOwnerInfoComponent ownerInfoComponent;
	public IDamageable weaponBaseComponent;
	public IPowerConsumptionComponent powerConsumptionComponent;
}
