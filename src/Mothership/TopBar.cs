namespace Mothership
{
	/// <summary>
	/// The top bar of the menus.
	/// </summary>
	internal class TopBar
	{
	}
}
