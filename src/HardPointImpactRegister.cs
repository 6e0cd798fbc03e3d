using Svelto.Observer;

/// <summary>
/// Dispatches the shots that hit hard points to the hard points' observers.
/// </summary>
internal sealed class HardPointImpactRegister : Observable<HardPointHitInfo>
{
}
