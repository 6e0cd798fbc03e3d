/// <summary>
/// Read-write control settings for move speed, turn rate and inversion, plus a reset.
/// </summary>
internal interface IControlSettings
{
    void SetMoveSpeed(float value);

    float GetMoveSpeed();

    void SetTurnRate(float value);

    float GetTurnRate();

    void SetInverted(bool inverted);

    bool IsInverted();

    void ResetControls();
}
