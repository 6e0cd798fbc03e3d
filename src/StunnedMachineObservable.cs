/*
 * Observable of stunned-machine network data, adding nothing to its base class.
 */
using Svelto.Observer;

sealed class StunnedMachineObservable : Observable<NetworkStunnedMachineData>
{
    public StunnedMachineObservable()
    {
    }
}
