/// <summary>
/// A player's inventory.
/// </summary>
internal interface IInventoryComponent
{
}
