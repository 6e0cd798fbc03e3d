/// <summary>
/// Holds a settable grounded flag and a count of grounded wheels.
/// </summary>
internal interface GroundContactState
{
    bool grounded { get; set; }

    int groundedWheelCount { get; set; }
}
