namespace Simulation
{
	/// <summary>
	/// A part of a wheel that spins with it.
	/// </summary>
	internal sealed class WheelSpinItem
	{
	}
}
