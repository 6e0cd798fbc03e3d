using Svelto.ECS;

/// <summary>
/// A weapon's item and the spin timings that go with it.
/// </summary>
internal sealed class DescriptorNodes : NodeWithID
{
	public AmmoState _itemDescriptorComponent;
	public IWeaponSpinStatsComponent _itemFunctionComponent;
}
