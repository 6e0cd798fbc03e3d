using Svelto.ECS;

/// <summary>
/// A weapon's item, the spin timings that go with it and its lock-on state.
/// </summary>
internal sealed class DescriptorNodes : NodeWithID
{
	public AmmoState _itemDescriptorComponent;
	public IWeaponSpinStatsComponent _itemFunctionComponent;
	public ITargetTracker _targetTrackingComponent;
}
