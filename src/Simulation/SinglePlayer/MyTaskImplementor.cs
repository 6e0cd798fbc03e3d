namespace Simulation.SinglePlayer
{
	/// <summary>
	/// An AI bot's brain: the task it is on.
	/// </summary>
	internal sealed class MyTaskImplementor
	{
	}
}
