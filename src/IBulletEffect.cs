/// <summary>
/// The effect a bullet shows in flight.
/// </summary>
internal interface IBulletEffect
{
}
