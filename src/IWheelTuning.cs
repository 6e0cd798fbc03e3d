/// <summary>
/// Wheel and drivetrain tuning as sixteen float get and set pairs. They cover suspension, wheel
/// size and mass, grip and slip, braking and engine torque, gearing, rpm limits, steering, torque
/// bias and aerodynamics.
/// </summary>
internal interface IWheelTuning
{
    /// <summary>
    /// Suspension stiffness, damping and travel come first as three separate pairs.
    /// </summary>
    float GetSuspensionStiffness();

    void SetSuspensionStiffness(float value);

    float GetSuspensionDamping();

    void SetSuspensionDamping(float value);

    float GetSuspensionTravel();

    void SetSuspensionTravel(float value);

    float GetWheelRadius();

    void SetWheelRadius(float value);

    float GetWheelMass();

    void SetWheelMass(float value);

    float GetGripFactor();

    void SetGripFactor(float value);

    float GetSlipThreshold();

    void SetSlipThreshold(float value);

    float GetBrakeTorque();

    void SetBrakeTorque(float value);

    float GetEngineTorque();

    void SetEngineTorque(float value);

    float GetGearRatio();

    void SetGearRatio(float value);

    float GetMaxRpm();

    void SetMaxRpm(float value);

    float GetIdleRpm();

    void SetIdleRpm(float value);

    float GetSteerAngle();

    void SetSteerAngle(float value);

    float GetTorqueBias();

    void SetTorqueBias(float value);

    float GetDownforce();

    void SetDownforce(float value);

    /// <summary>
    /// Downforce and drag coefficient close the list as the two aerodynamic values.
    /// </summary>
    float GetDragCoefficient();

    void SetDragCoefficient(float value);
}
