/// <summary>
/// Exposes a read-only float ceiling height modifier.
/// </summary>
internal interface ICeilingLimit
{
    float ceilingHeightModifier { get; }
}
