/*
 * Fetches the current clan's details and member list through Photon operation 33 and keeps them in
 * the static ClanCache. Execute answers straight from that cache when both cache fields are set
 * and no forced refresh is requested; otherwise it runs the base request. ParseResponse then fills
 * the cache from the reply. The done flag is raised on a parsed reply, on failure and on a cache
 * hit, so callers polling isDone stop in every case.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class ClanInfoRequest : RequestBase<ClanDataResponse>, IServiceRequest, IAnswerOnComplete<ClanDataResponse>, IRequestHandler2
{
    private bool _done;
    /// <summary>
    /// Stays set until changed, so every Execute keeps bypassing the cache while it is true.
    /// </summary>
    private bool _forceRefresh;

    public ClanInfoRequest() : base(StringTable2.aaia(462336556), StringTable2.aaia(462336589), 0) { }

    public bool isDone => this._done;
    void SetDone(bool value) { this._done = value; }

    /// <summary>
    /// The reset flag forces a refresh, which makes Execute drop the cache and query the
    /// server.
    /// </summary>
    public bool GetForceRefresh() { return this._forceRefresh; }
    public void SetForceRefresh(bool value) { this._forceRefresh = value; }

    protected override byte GetOperationCode() { return 33; }

    protected override OperationRequest BuildOperationRequest()
    {
        return new OperationRequest() {OperationCode = GetOperationCode()};
    }

    protected override ClanDataResponse ParseResponse(OperationResponse photonMessage)
    {
        SetDone(true);

        // A reply without parameter 31 is treated as having no clan: the result is null and the
        // cache is left as it was.
        if (photonMessage.Parameters.ContainsKey((byte)31) == false)
        {
            return null;
        }

        // Parameters 31 to 34 and 36 are all expected together; a missing one throws on lookup and
        // an unexpected type throws on the cast.
        var memberData = (Hashtable[])photonMessage.Parameters[(byte)36];

        ClanMember[] members = new ClanMember[memberData.Length];

        for (int i = 0; i < memberData.Length; i++)
        {
            members[i] = ClanMember.Deserialize(memberData[i]);
        }

        string name = (string)photonMessage.Parameters[(byte)31];
        string description = (string)photonMessage.Parameters[(byte)32];
        byte[] logo = (byte[])photonMessage.Parameters[(byte)33];
        SocialServiceLayer.ClanType type = (SocialServiceLayer.ClanType)(int)photonMessage.Parameters[(byte)34];

        ClanInfo clanInfo = new ClanInfo(name, description, type, logo, members.Length);

        ClanCache.currentClan = clanInfo;
        // The dictionary ignores case, so two members whose names differ only in case make Add
        // throw.
        ClanCache.membersByName = new Dictionary<string, ClanMember>(StringComparer.OrdinalIgnoreCase);

        for (int i = 0; i < members.Length; i++)
        {
            var member = members[i];
            ClanCache.membersByName.Add(member.PlayerName, member);
        }

        return new ClanDataResponse(clanInfo, members);
    }

    protected override void OnFailed(Exception e)
    {
        SetDone(true);
        base.OnFailed(e);
    }

    public override void Execute()
    {
        // A forced refresh clears both cache fields first, so the fresh reply repopulates them.
        if (this._forceRefresh == true)
        {
            ClanCache.currentClan = null;
            ClanCache.membersByName = null;

            base.Execute();
            return;
        }

        // Both fields must be set, because a forced refresh or a first run leaves them null.
        if (ClanCache.currentClan != null && ClanCache.membersByName != null)
        {
            SetDone(true);

            if (GetAnswer() != null)
            {
                if (GetAnswer().succeed != null)
                {
                    // The member array is rebuilt from the dictionary's values, so its order need
                    // not match the server's order.
                    GetAnswer().succeed(new ClanDataResponse(ClanCache.currentClan,
                        CollectionHelpers.ValuesToArray<string, ClanMember>(ClanCache.membersByName.Values)));
                }
            }
        }
        else
        {
            base.Execute();
        }
    }
}
