/// <summary>
/// Holds settable forward, strafing and turning inputs as floats.
/// </summary>
internal interface IDrivingInput
{
    float forwardInput { get; set; }

    float strafingInput { get; set; }

    float turningInput { get; set; }
}
