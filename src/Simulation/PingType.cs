namespace Simulation
{
	/// <summary>
	/// Kinds of map ping.
	/// </summary>
	internal enum PingType
	{
	}
}
