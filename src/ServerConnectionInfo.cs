
/*
 * Immutable host, port and network config for one server connection, fixed at construction.
 */
using UnityEngine;
using Svelto.Command;

internal sealed class ServerConnectionInfo
{
    public readonly string Host;
    public readonly int Port;
    public readonly NetworkConfig Config;
    public ServerConnectionInfo(string ip, int port, NetworkConfig config)
    {
        this.Host = ip;
        this.Port = port;
        this.Config = config;
    }
}
