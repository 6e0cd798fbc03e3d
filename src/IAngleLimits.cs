/// <summary>
/// Supplies a minimum and a maximum angle through two float getters.
/// </summary>
internal interface IAngleLimits
{
    float GetMinAngle();
    float GetMaxAngle();
}
