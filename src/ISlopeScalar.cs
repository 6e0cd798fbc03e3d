/// <summary>
/// Holds the current slope scalar as a settable float.
/// </summary>
internal interface ISlopeScalar
{
    float currentSlopeScalar { get; set; }
}
