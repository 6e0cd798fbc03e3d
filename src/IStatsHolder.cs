/// <summary>
/// Reads health and sets health, shield and energy, with a reset.
/// </summary>
internal interface IStatsHolder
{
    float GetHealth();

    void SetHealth(float value);

    void SetShield(float value);

    void SetEnergy(float value);

    void ResetStats();
}
