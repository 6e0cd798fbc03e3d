namespace Network.Events
{
	/// <summary>
	/// Events sent over the battle network.
	/// </summary>
	internal enum NetworkEvent
	{
	}
}
