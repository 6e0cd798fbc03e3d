/// <summary>
/// Exposes a read-only float scale for the force point.
/// </summary>
internal interface IForceScaleHolder
{
    float forcePointScale { get; }
}
