using Svelto.Observer;

/// <summary>
/// Dispatches instance ids to the observers of spawned cubes.
/// </summary>
internal sealed class InstanceIdObservable : Observable<int>, IInstanceIdDispatcher
{
}
