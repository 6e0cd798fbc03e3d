/// <summary>
/// A session, named by its id.
/// </summary>
internal sealed class SessionInfo
{
}
