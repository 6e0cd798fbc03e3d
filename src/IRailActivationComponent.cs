using Svelto.ECS.Legacy;

/// <summary>
/// Raised with the weapon and its entity id when its aiming rail turns on.
/// </summary>
internal interface IRailActivationComponent
{
	Dispatcher<EntityGroup, int> GetObservable();
}
