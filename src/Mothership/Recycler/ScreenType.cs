namespace Mothership.Recycler
{
	/// <summary>
	/// The two screens a cube recycler panel is on.
	/// </summary>
	internal enum ScreenType
	{
		Recycler,
		Forge
	}
}
