using Svelto.Observer;

/// <summary>
/// Dispatches the value of each scoring shot on a hard point.
/// </summary>
internal sealed class FireDispatcher : Observable<float>
{
}
