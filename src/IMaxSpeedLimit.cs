/// <summary>
/// Exposes a read-only maximum speed as a float.
/// </summary>
internal interface IMaxSpeedLimit
{
    float maxSpeed { get; }
}
