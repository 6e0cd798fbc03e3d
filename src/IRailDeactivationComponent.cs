using Svelto.ECS.Legacy;

/// <summary>
/// Raised with the weapon and its entity id when its aiming rail turns off.
/// </summary>
internal interface IRailDeactivationComponent
{
	Dispatcher<EntityGroup, int> GetObservable();
}
