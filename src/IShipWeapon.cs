/// <summary>
/// The weapon of a ship.
/// </summary>
internal interface IShipWeapon
{
}
