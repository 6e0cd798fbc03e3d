/*
 * Connects and disconnects a held network client, doing nothing when the client is already in the
 * requested state. Connect builds a connection configuration from the given settings and applies
 * it before connecting.
 */
using UnityEngine.Networking;

/// <summary>Service invoked when you want to connect to a server</summary>
internal sealed class NetworkConnector : INetworkService {
    private NetworkClient _client;
    public NetworkConnector(ICommandDispatcher dispatcher, NetworkClient client) {
        this._client = client;
    }

    public void Connect(string host, int port, NetworkConfig networkConfig) {
        if (this._client.isConnected)
            return;
        Utility.Console.Log(StringTable2.GetString(462369064) + host + StringTable2.GetString(462399259) + port);
        ConnectionConfig config;
        Network.UNet.ConnectionConfigHelper.SetupConnection(networkConfig, out config);
        // The configuration must be applied before Connect; the client is set up for a single
        // connection.
        this._client.Configure(config, 1);
        this._client.Connect(host, port);
    }

    public void Disconnect() {
        if (!this._client.isConnected)
            return;
        Utility.Console.Log(StringTable2.GetString(462369075));
        this._client.Disconnect();
    }
}
