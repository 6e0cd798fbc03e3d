/// <summary>
/// Supplies a single normalised float value.
/// </summary>
internal interface INormalizedValueSource
{
    float GetNormalizedValue();
}
