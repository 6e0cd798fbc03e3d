/// <summary>
/// A handle on queued requests.
/// </summary>
internal sealed class RequestHandle
{
}
