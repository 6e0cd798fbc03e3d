/// <summary>
/// The network settings of a session.
/// </summary>
internal sealed class NetworkConfig
{
}
