/// <summary>
/// Observer of int values bound to an IntObservable through its base class.
/// </summary>
internal sealed class IntegerObserver : Svelto.Observer.IntraNamespace.Observer<int>
{
    public IntegerObserver(IntObservable observable) : base(observable)
    {
    }
}
