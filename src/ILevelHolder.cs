/// <summary>
/// Exposes a read-only integer level.
/// </summary>
internal interface ILevelHolder
{
    int level { get; }
}
