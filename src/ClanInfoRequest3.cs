/*
 * Fetches a clan's details and member list with operation 33, looked up by clan name, and keeps
 * the latest result in ClanCache. Inject must set the name before Execute runs. Execute answers at
 * once from the cache when the name matches ClanCache.lastClan, ignoring case. Otherwise the base
 * request sends what BuildOperationRequest builds, and ParseResponse turns the reply into a
 * ClanDataResponse. isDone becomes true on a cache hit, on a failure, and whenever ParseResponse
 * returns.
 */
using System;
using System.Collections.Generic;

using ExitGames.Client.Photon;
using SocialServiceLayer;
using Svelto.ServiceLayer;
using Svelto.Tasks;

sealed class ClanInfoRequest3 : RequestBase<ClanDataResponse>, IServiceRequest, IAbstractTask, ITask, IServiceRequest<string>,
      IAnswerOnComplete<ClanDataResponse>, AnotherClanRequest
{
    string clanName;
    bool done;

    public ClanInfoRequest3() : base(StringTable2.aaia(462336556), StringTable2.aaia(462336589), 0)
    {}

    public bool isDone
    {
        get { return done; }
    }

    void SetDone(bool value)
    {
        done = value;
    }

    public void Inject(string name)
    {
        clanName = name;
    }

    public override void Execute()
    {
        if (ClanCache.lastClan != null && ClanCache.members != null &&
            ClanCache.lastClan.ClanName.Equals(clanName, StringComparison.OrdinalIgnoreCase))
        {
            // Answers synchronously and bypasses ParseResponse, so the cache is not rewritten.
            GetAnswer().succeed.Invoke(new ClanDataResponse(ClanCache.lastClan, ClanCache.members));
            SetDone(true);
        }
        else
        {
            base.Execute();
        }
    }

    protected override OperationRequest BuildOperationRequest()
    {
        Dictionary<byte, object> parameters = new Dictionary<byte, object>();
        // Key 31 carries the clan name, and the reply uses the same key for it.
        parameters.Add((byte)31, clanName);

        return new OperationRequest(){OperationCode = GetOperationCode(), Parameters = parameters};
    }

    protected override void OnFailed(Exception exception)
    {
        base.OnFailed(exception);
        SetDone(true);
    }

    protected override ClanDataResponse ParseResponse(OperationResponse response)
    {
        // A reply without key 31 carries no clan, so the method returns null and leaves the cache
        // as it was.
        if (!response.Parameters.ContainsKey((byte)31))
        {
            SetDone(true);
            return null;
        }

        // Key 36 holds one Hashtable per member, and the array length becomes the member count
        // given to ClanInfo, so three hashtables give a count of 3.
        Hashtable[] memberData = (Hashtable[])response.Parameters[(byte)36];
        ClanMember[] clanMembers = new ClanMember[memberData.Length];

        for (int i = 0; i < memberData.Length; i++)
        {
            clanMembers[i] = ClanMember.Deserialize(memberData[i]);
        }

        string name = (string)response.Parameters[(byte)31];
        string description = (string)response.Parameters[(byte)32];
        byte[] data = (byte[])response.Parameters[(byte)33];
        ClanType type = (ClanType)(int)response.Parameters[(byte)34];

        ClanInfo info = new ClanInfo(name, description, type, data, clanMembers.Length);

        // Both cache fields are written together, so a later Execute with the same name returns
        // this clan with its own members.
        ClanCache.lastClan = info;
        ClanCache.members = clanMembers;
        SetDone(true);

        return new ClanDataResponse(info, clanMembers);
    }

    protected override byte GetOperationCode()
    {
        return 33;
    }
}
