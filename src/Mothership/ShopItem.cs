namespace Mothership
{
	/// <summary>
	/// An item of the robot shop.
	/// </summary>
	internal sealed class ShopItem
	{
	}
}
