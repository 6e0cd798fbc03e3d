/// <summary>
/// Gets and sets max speed, acceleration and brake force. It also reads current speed and the
/// reversing and boosting states.
/// </summary>
internal interface IVehicleTuning
{
    float GetMaxSpeed();

    void SetMaxSpeed(float value);

    float GetAcceleration();

    void SetAcceleration(float value);

    float GetBrakeForce();

    void SetBrakeForce(float value);

    float GetCurrentSpeed();

    bool IsReversing();

    bool IsBoosting();
}
