/// <summary>
/// Fetches three boolean player flags over Photon with operation code 14 and caches them in
/// PhotonSessionState. Execute answers from the cache when it holds a value and only otherwise
/// sends the request. ParseResponse fills the cache, and ClearCachedResult empties it so the next
/// Execute goes to the server.
/// </summary>
internal sealed class FetchPlayerFlagsRequest : PhotonRequestBase2<PlayerFlags>, Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<PlayerFlags>, IPhotonRequest {
    public FetchPlayerFlagsRequest() : base(StringTable2.aaia(462408711), StringTable2.aaia(462332875), 3) {
    }

    protected override byte GetOperationCode() {
        return 14;
    }

    public void ClearCachedResult() {
        PhotonSessionState.cachedPlayerFlags = null;
    }

    public override void Execute() {
        if (PhotonSessionState.cachedPlayerFlags.HasValue) {
            // On a cache hit with no answer or no success handler set, nothing happens.
            if (GetAnswer() != null && GetAnswer().succeed != null) {
                GetAnswer().succeed.Invoke(PhotonSessionState.cachedPlayerFlags.Value);
            }
        } else {
            base.Execute();
        }
    }

    protected override ExitGames.Client.Photon.OperationRequest BuildOperationRequest() {
        return new ExitGames.Client.Photon.OperationRequest { Parameters = new System.Collections.Generic.Dictionary<byte, object>(), OperationCode = GetOperationCode() };
    }

    protected override PlayerFlags ParseResponse(ExitGames.Client.Photon.OperationResponse response) {
        // Parameters 10 to 12 must all be present and bool; otherwise the indexer or the cast
        // throws.
        bool firstFlag = (bool)response.Parameters[10];
        bool secondFlag = (bool)response.Parameters[11];
        bool thirdFlag = (bool)response.Parameters[12];
        PhotonSessionState.cachedPlayerFlags = new PlayerFlags(firstFlag, secondFlag, thirdFlag);
        return PhotonSessionState.cachedPlayerFlags.Value;
    }
}
