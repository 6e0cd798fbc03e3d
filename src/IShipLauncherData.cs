/// <summary>
/// The launcher data of a ship.
/// </summary>
internal interface IShipLauncherData
{
}
