using UnityEngine.Networking;

namespace Network.UNet
{
	/// <summary>
	/// Turns a session's network settings into the configuration of a connection.
	/// </summary>
	internal static class ConnectionConfigHelper
	{
		public static void SetupConnection(NetworkConfig networkConfig, out ConnectionConfig config)
		{
			config = new ConnectionConfig();
		}
	}
}
