using Svelto.Observer;
using Svelto.Observer.IntraNamespace;

/// <summary>
/// Runs its actions on every machine stun or recovery the battle's stun observable dispatches.
/// </summary>
internal sealed class MachineStunObserver : Observer<MachineStunnedData>
{
	public MachineStunObserver(Observable<MachineStunnedData> stuns) : base(stuns)
	{
	}
}
