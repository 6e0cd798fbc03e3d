/// <summary>
/// Holds the current steering angle as a settable float.
/// </summary>
internal interface ISteeringState
{
    float steeringAngle { get; set; }
}
