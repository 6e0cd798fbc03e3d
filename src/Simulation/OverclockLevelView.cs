namespace Simulation
{
	/// <summary>
	/// Shows an overclock level.
	/// </summary>
	internal sealed class OverclockLevelView
	{
	}
}
