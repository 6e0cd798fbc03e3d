/// <summary>
/// Observable of int values; it adds nothing to Observable&lt;int&gt;.
/// </summary>
internal sealed class IntObservable : Svelto.Observer.Observable<int> {
}
