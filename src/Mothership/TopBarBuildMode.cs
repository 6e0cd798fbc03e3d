namespace Mothership
{
	/// <summary>
	/// Modes of the top bar while building.
	/// </summary>
	internal enum TopBarBuildMode
	{
	}
}
