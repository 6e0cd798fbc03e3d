/*
 * Requests a player's stats. The operation is sent with an empty parameter set, and the reply's
 * hashtable under parameter 70 yields four integers that become a PlayerStatsData. Both a parsed
 * reply and a failure run Complete, which marks the task done, sets progress to 1 and calls the
 * callbacks given to OnCompleted.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;
using Svelto.Tasks;

internal sealed class FetchStatsRequest : WebServiceRequest<PlayerStatsData>, IServiceRequest, IAbstractTask, ITask, IAnswerOnComplete<PlayerStatsData>, IFetchStatsRequest
{
    public FetchStatsRequest() : base(StringTable2.Get(462408711), StringTable2.Get(462355911), 0)
    {
    }

    public bool isDone
    {
        get { return _isDone; }
    }

    void SetDone(bool done)
    {
        _isDone = done;
    }

    public float GetProgress()
    {
        return _progress;
    }

    void SetProgress(float progress)
    {
        _progress = progress;
    }

    protected override byte GetOperationCode()
    {
        return 62;
    }

    public IAbstractTask OnCompleted(Action<bool> callback)
    {
        // Callbacks combine, so each one registered before completion is called once Complete
        // runs.
        _onComplete += callback;
        return this;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        OperationRequest request = new OperationRequest();
        request.Parameters = new Dictionary<byte, object>();
        request.OperationCode = GetOperationCode();
        return request;
    }

    protected override PlayerStatsData ParseResponse(OperationResponse response)
    {
        Hashtable stats = (Hashtable)response.Parameters[70];
        _statA = Convert.ToInt32(stats[StringTable2.Get(462355964)]);
        _statB = Convert.ToInt32(stats[StringTable2.Get(462355743)]);
        _statC = Convert.ToInt32(stats[StringTable2.Get(462355774)]);
        _statD = Convert.ToInt32(stats[StringTable2.Get(462355799)]);
        // Callbacks fire before the parsed data is returned to the base class.
        Complete();
        return new PlayerStatsData(_statA, _statB, _statC, _statD);
    }

    protected override void OnFailed(Exception exception)
    {
        // Completion passes true even on failure, so OnCompleted callbacks see the same value
        // either way; the failure itself goes on to the base handler.
        Complete();
        base.OnFailed(exception);
    }

    void Complete()
    {
        SetDone(true);
        SetProgress(1f);
        if (_onComplete != null)
        {
            _onComplete(true);
        }
    }

    internal void InvokeBaseComplete()
    {
        onCompleteEvent();
    }

    int _statA;
    int _statB;
    int _statC;
    int _statD;
    Action<bool> _onComplete;
    bool _isDone;
    float _progress;
}
