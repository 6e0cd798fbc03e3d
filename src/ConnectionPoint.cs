/// <summary>
/// A point on a cube where a neighbouring cube can connect.
/// </summary>
internal sealed class ConnectionPoint
{
}
