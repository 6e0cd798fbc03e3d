using Svelto.ECS;

/// <summary>
/// A weapon's aiming rail: when it turns on, the weapon, its transform, range, muzzles and aim.
/// </summary>
internal sealed class RailNode : NodeWithID
{
	public IRailActivationComponent activationComponent;
	public IRailWeaponComponent weaponComponent;
	public ITransformComponent transformComponent;
	public IRangeLimit rangeComponent;
	public IMuzzleComponent muzzleComponent;
	public IAimComponent aimComponent;
}
