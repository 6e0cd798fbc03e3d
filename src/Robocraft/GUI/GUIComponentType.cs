namespace Robocraft.GUI
{
	/// <summary>
	/// Kinds of GUI components.
	/// </summary>
	internal enum GUIComponentType
	{
	}
}
