/// <summary>
/// Event handler for a lobby client using the registry's lobby events.
/// </summary>
internal sealed class LobbyEventHandler : EventHandlerBase<LobbyServiceLayer.Photon.LobbyEventCode>
{
    public LobbyEventHandler(ILobbyClient client) : base(client, EventRegistry.GetInstance().GetLobbyEvents())
    {
    }
}
