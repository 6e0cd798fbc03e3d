/*
 * Observer of int values, tied to the IntObservable passed to its constructor.
 */
using Svelto.Observer.IntraNamespace;

internal sealed class IntObserver : Observer<int>
{
    public IntObserver(IntObservable dispatcher) : base(dispatcher)
    {
    }
}
