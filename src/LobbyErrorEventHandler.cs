/*
 * Handles the lobby's error-in-queue Photon event. It reads an error code and message, logs the
 * message remotely and to the console, dispatches the code as a LobbyQueueError, then clears the
 * lobby queue's waiting requests.
 */
using ExitGames.Client.Photon;
using LobbyServiceLayer.Photon;

internal sealed class LobbyErrorEventHandler : LobbyEventListenerBase<LobbyQueueError>, IModule, IDependentModule<LobbyQueueError>, ILobbyErrorEventHandler
{
    protected override void OnPhotonEvent(EventData eventData)
    {
        // Parameter 21 must hold a short and parameter 22 a string; any other type throws
        // InvalidCastException.
        short errorCode = (short)eventData.Parameters[21];
        string errorMessage = (string)eventData.Parameters[22];
        RemoteLogger.LogErrorDetails(StringTable2.aaia(462392259), errorMessage, null, null);
        Utility.Console.LogError(errorMessage, true);
        DispatchEvent((LobbyQueueError)errorCode);
        LobbyRequestQueue.GetInstance().ClearWaiting();
    }

    public override LobbyEventCode EventCode()
    {
        return LobbyEventCode.ErrorInQueue;
    }
}
