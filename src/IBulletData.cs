/// <summary>
/// The data of a bullet in flight.
/// </summary>
internal interface IBulletData
{
}
