/*
 * Loads a clan's friend list through the request pipeline. Execute chooses between a forced
 * network fetch, an answer from the shared ClanCache and a normal fetch. BuildOperationRequest
 * sends the clan name. ParseResponse merges the reply into the friends already held in the
 * injected data, attaches clan avatars and player avatar data, and caches the list once it reaches
 * the server's total. ParseResponse, OnFailed and the cache path each set isDone.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Requests the friend list for _data.clanName. A complete list cached in ClanCache.FriendEntries is
/// served without a network round trip.
/// </summary>
internal sealed class FriendsListRequest : RequestBase<ConfigResponse>, Svelto.ServiceLayer.IServiceRequest, Svelto.Tasks.IAbstractTask, Svelto.Tasks.ITask, Svelto.ServiceLayer.IServiceRequest<ServiceRequestData>, Svelto.ServiceLayer.IAnswerOnComplete<ConfigResponse>, ConfigRequest {
    /// <summary>
    /// When true, Execute clears the shared cache and goes to the network even if a cached list
    /// exists.
    /// </summary>
    private bool _alreadyDone;
    private bool _isDone;
    ServiceRequestData _data = new ServiceRequestData(0, null);
    public FriendsListRequest() : base(StringTable2.GetString(462408711), StringTable2.GetString(462336428), 0) {
    }
    protected override byte GetOperationCode() {
        return 4;
    }
    public bool GetForceRefresh() {
        return this._alreadyDone;
    }
    public void SetForceRefresh(bool reset) {
        this._alreadyDone = reset;
    }
    public void Inject(ServiceRequestData data) {
        this._data = data;
    }
    public override void Execute() {
        // A forced refresh nulls the cache first, so any later request will not answer from the
        // old list.
        if (this.GetForceRefresh()) {
            ClanCache.FriendEntries = null;
            base.Execute();
        } else if (ClanCache.FriendEntries != null) {
            this.SetDone(true);
            // The cached answer is delivered synchronously with the second argument false. It is
            // delivered only when both an answer and its succeed callback are set; otherwise the
            // request just completes.
            if (this.GetAnswer() != null && this.GetAnswer().succeed != null) {
                this.GetAnswer().succeed(new ConfigResponse(ClanCache.FriendEntries.AsReadOnly(), false, ClanCache.FriendEntries.Count, false));
            }
        } else {
            base.Execute();
        }
    }
    protected override OperationRequest BuildOperationRequest() {
        OperationRequest operationRequest = new OperationRequest();
        operationRequest.Parameters = new Dictionary<byte, object>();
        // Key 46 carries the clan name from the injected data; the operation code comes from
        // GetOperationCode.
        operationRequest.Parameters[46] = this._data.clanName;
        operationRequest.OperationCode = this.GetOperationCode();
        return operationRequest;
    }
    protected override ConfigResponse ParseResponse(OperationResponse response) {
        this.SetDone(true);
        Friend[] newFriends = (Friend[]) response.Parameters[5];
        Hashtable[] playerInfos = (Hashtable[]) response.Parameters[9];
        Hashtable clanAvatars = (Hashtable) response.Parameters[33];
        int totalCount = (int) response.Parameters[47];
        // The check applies only when the caller held a nonzero total. If that total differs from
        // the new one, nothing is merged: an error is logged and an empty list is returned with
        // the fourth argument true.
        if (totalCount != this._data.friendList.totalCount && this._data.friendList.totalCount != 0) {
            RemoteLogger.LogErrorWithContext(StringTable2.GetString(462336432), StringTable2.GetString(462336467), null, null);
            return new ConfigResponse(new List<Friend>(), false, totalCount, true);
        }
        // Merging starts from a copy of the friends already held. Example: held [A, B] with new
        // [C] gives [A, B, C]. New [B] instead hits the duplicate branch and returns an empty
        // list, exactly as a total mismatch does.
        List<Friend> friends = new List<Friend>(this._data.friendList.friends);
        for (int index = 0; index < newFriends.Length; ++index)
        {
            Friend friend = newFriends[index];
            if (friends.Find(f => f.Name.Equals(friend.Name)) == null)
                friends.Add(friend);
            else
            {
                RemoteLogger.LogErrorWithContext(StringTable2.GetString(462336432), StringTable2.GetString(462336467), null, null);
                return new ConfigResponse(new List<Friend>(), false, totalCount, true);
            }
        }
        for (int i = 0; i < friends.Count; ++i)
        {
            Friend friend = friends[i];
            // A clan avatar is looked up only for friends that have a clan name.
            if (friend.ClanName != null)
                friend.ClanAvatar = (byte[]) clanAvatars[friend.ClanName];
            // The first player info whose name field matches supplies the avatar data, and the
            // search stops there. Image bytes and format are read only when that data reports a
            // local file.
            for (int j = 0; j < playerInfos.Length; ++j)
            {
                if (friend.Name == (string) playerInfos[j][(object) StringTable2.GetString(462408886)])
                {
                    friend.PlayerData = (new CommanderAvatarDependency((bool) playerInfos[j][(object) StringTable2.GetString(462408907)], (int) playerInfos[j][(object) StringTable2.GetString(462408950)]));
                    if (friend.PlayerData.isLocalFile)
                        friend.MatchData = (new CommanderImageDependency((byte[]) playerInfos[j][(object) StringTable2.GetString(462394450)], (ImageFormat) (int) playerInfos[j][(object) StringTable2.GetString(462394490)]));
                    break;
                }
            }
        }
        bool liveData = true;
        // Example: total 30, held 20, new 10 gives 30 ≥ 30. The list is cached and the second
        // argument is false. With fewer than 30 it stays true and nothing is cached.
        if (friends.Count >= totalCount)
        {
            liveData = false;
            ClanCache.FriendEntries = friends;
        }
        return new ConfigResponse(friends.AsReadOnly(), liveData, totalCount, false);
    }
    /// <summary>
    /// Marks completion before the base failure handling runs, so isDone turns true on errors too.
    /// </summary>
    protected override void OnFailed(Exception ex)
    {
        this.SetDone(true);
        base.OnFailed(ex);
    }
    public bool isDone
    {
        get
        {
            return this._isDone;
        }
    }
    private void SetDone(bool done)
    {
        this._isDone = done;
    }
}
