/// <summary>
/// The lobby's queue error codes.
/// </summary>
internal enum LobbyQueueError : short
{
}
