/// <summary>
/// A connection to a game server.
/// </summary>
internal interface INetworkService
{
	void Connect(string host, int port, NetworkConfig networkConfig);
	void Disconnect();
}
