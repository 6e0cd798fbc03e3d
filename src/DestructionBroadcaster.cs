using Svelto.Observer;

/// <summary>
/// Dispatches each destroyed target to its observers.
/// </summary>
internal sealed class DestructionBroadcaster : Observable<TargetDestroyedData>, IDestructionBroadcaster
{
	public void Broadcast(TargetDestroyedData destroyed)
	{
		Dispatch(ref destroyed);
	}
}
