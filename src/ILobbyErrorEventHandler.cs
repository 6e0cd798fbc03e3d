/// <summary>
/// The module that handles the lobby's queue errors.
/// </summary>
internal interface ILobbyErrorEventHandler : IDependentModule<LobbyQueueError>
{
}
