/// <summary>
/// Holds a settable maximum range as a float.
/// </summary>
internal interface IRangeLimit
{
    float maxRange { get; set; }
}
