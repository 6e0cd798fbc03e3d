/// <summary>
/// A callback that does not keep its target alive.
/// </summary>
internal sealed class WeakAction<T>
{
}
