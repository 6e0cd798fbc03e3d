/// <summary>
/// Data a view subscribes to.
/// </summary>
internal class DataSubscriptions
{
}
