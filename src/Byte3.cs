/// <summary>
/// A grid position packed into three bytes.
/// </summary>
internal struct Byte3
{
}
