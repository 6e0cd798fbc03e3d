/*
 * Sends a player's status update with operation 17. Once the server responds, it mirrors the
 * update into the shared clan cache and broadcasts a copy of that cache.
 */
using Svelto.ServiceLayer;
using ExitGames.Client.Photon;
using System.Collections.Generic;

internal sealed class ProfileUpdateRequest : ValuelessSocialRequest, IServiceRequest, IAnswerOnComplete, IServiceRequest<PlayerStatusUpdate>, kg
{
    private PlayerStatusUpdate _data;

    public ProfileUpdateRequest() : base(StringTable2.aaia(462408711), StringTable2.aaia(462337325), 0) {}
    protected override byte GetOperationCode() { return 17; }

    public void Inject(PlayerStatusUpdate data) { _data = data; }

    /// <summary>
    /// The local cache changes only after the response arrives. Listeners receive a clone cast to
    /// ClanStatusUpdate, not the shared cache itself.
    /// </summary>
    protected override void OnResponse(OperationResponse callResult)
    {
        ClanCache.sharedCache.SetStatus(_data.player, _data.status);
		EventDispatcher.GetInstance().Dispatch<ClanStatusRequest, ClanStatusUpdate>((ClanStatusUpdate)ClanCache.sharedCache.Clone());
    }

    protected override OperationRequest BuildOperationRequest()
    {
        var request = new OperationRequest();
        request.OperationCode = GetOperationCode();
        request.Parameters = new Dictionary<byte, object>();
        // Only status is sent, under key 3.
        request.Parameters[3] = _data.status;
        return request;
    }
}
