/// <summary>
/// Fetches the player profile once. Later calls answer from ClanCache.cachedValues without a server trip.
/// </summary>
internal sealed class PlayerProfileRequest : RequestBase<System.Collections.Generic.Dictionary<string, object>>, Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<System.Collections.Generic.Dictionary<string, object>>, did
{
    /// <summary>
    /// Passes 0 as the retry count to the base request.
    /// </summary>
    public PlayerProfileRequest() : base(StringTable2.aaia(462408711), StringTable2.aaia(462336022), 0)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected override byte GetOperationCode()
    {
        return 24;
    }

    public override void Execute()
    {
        if (ClanCache.cachedValues != null)
        {
            // The cached answer is delivered synchronously inside Execute, and GetAnswer().succeed
            // must be set because it is invoked without a null check.
            GetAnswer().succeed.Invoke(ClanCache.cachedValues);
        }
        else
        {
            base.Execute();
        }
    }

    protected override ExitGames.Client.Photon.OperationRequest BuildOperationRequest()
    {
        return new ExitGames.Client.Photon.OperationRequest()
        {
            OperationCode = GetOperationCode()
        };
    }

    protected override System.Collections.Generic.Dictionary<string, object> ParseResponse(ExitGames.Client.Photon.OperationResponse response)
    {
        // The profile is read from response parameter 30 and must be a Dictionary<string, object>,
        // or the cast throws; storing it makes later Execute calls take the cached path.
        System.Collections.Generic.Dictionary<string, object> profile = (System.Collections.Generic.Dictionary<string, object>)response.Parameters[30];
        ClanCache.cachedValues = profile;
        return profile;
    }
}
