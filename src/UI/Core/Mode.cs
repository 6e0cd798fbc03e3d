namespace UI.Core
{
	/// <summary>
	/// The modes a mode switcher steps through.
	/// </summary>
	internal enum Mode
	{
	}
}
