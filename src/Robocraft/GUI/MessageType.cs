namespace Robocraft.GUI
{
	/// <summary>
	/// What a generic component message asks or tells.
	/// </summary>
	public enum MessageType
	{
		ButtonClicked,
		RefreshData,
		Show,
		Hide,
		Enable,
		Disable,
		SetData,
		YourDataChanged,
		ButtonWithinListClicked,
		UpdateView
	}
}
