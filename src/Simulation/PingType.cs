namespace Simulation
{
	/// <summary>
	/// The kinds of ping a player can put on the map.
	/// </summary>
	internal enum PingType
	{
	}
}
