/// <summary>
/// One queued request.
/// </summary>
internal sealed class RequestEntry
{
}
