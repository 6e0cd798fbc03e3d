/*
 * Handles a platoon-disbanded social event: only when the cached clan status is valid and its name
 * equals the name in parameter 16 does it replace the cache with a new ClanStatusUpdate, clear the
 * platoon invite and dispatch a clone of the fresh cache.
 */
using SocialServiceLayer.Photon;

internal sealed class PlatoonDisbandedHandler : SocialEventBase, IPlatoonEventHandler, IModule, ISocialEventSink
{
    const byte DISBANDED_PLATOON_NAME_PARAMETER = 16;

    public override SocialEventCode GetEventCode()
    {
        return SocialEventCode.PlatoonDisbanded;
    }

    protected override void OnEventReceived(ExitGames.Client.Photon.EventData eventData)
    {        
        string platoonName = (string)eventData.Parameters[DISBANDED_PLATOON_NAME_PARAMETER];

        if (ClanCache.sharedCache.IsValid() && ClanCache.sharedCache.GetName() == platoonName)
        {
            ClanCache.sharedCache = new ClanStatusUpdate();

			ClearPlatoonInvite();

            // Notify the Platoon HUD and anything else that needs to know
            EventDispatcher.GetInstance().Dispatch<ClanStatusRequest, ClanStatusUpdate>((ClanStatusUpdate)ClanCache.sharedCache.Clone());
        }
    }
}
