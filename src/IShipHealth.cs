/// <summary>
/// The health of a ship.
/// </summary>
internal interface IShipHealth
{
}
