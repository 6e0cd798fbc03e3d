/// <summary>
/// Holds the robot's height as a settable float.
/// </summary>
internal interface IRobotDimensions
{
    float robotHeight { get; set; }
}
