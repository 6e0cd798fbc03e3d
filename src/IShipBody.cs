/// <summary>
/// The body of a ship.
/// </summary>
internal interface IShipBody
{
}
