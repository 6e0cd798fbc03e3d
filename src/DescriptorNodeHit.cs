using Svelto.ECS;

/// <summary>
/// A weapon as a hard point that shots can hit: its hit events, transform, the events a hit sets
/// off, whether it is ready to score, what a shot is worth and its category.
/// </summary>
internal sealed class DescriptorNodeHit : NodeWithID
{
	public IHardPointHitEvents _hardPointHitEvents;
	public ITransformComponent _hardPointNodes;
	public IHardpointDispatchersComponent _hardpointSveltoDispatchers;
	public EntityGroup _hardpointActivation;
	public IWeaponInfoComponent _weaponInfo;
	public IItemCategorySource _itemId;
}
