/*
 * Feeds team deathmatch kill stats to its view. The local player id is cached after injection.
 * BindView stores the view and registers this presenter with StatsRegistry, and framework
 * destruction removes it again. A kill limit can arrive before or after the view: _killLimit keeps
 * it, with -1 meaning not yet received, and whichever of BindView or UpdateKillLimit comes second
 * pushes it to the view.
 */
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using System.Collections.Generic;

internal sealed class TeamDeathmatchStatsPresenter : IWaitForFrameworkDestruction, IDependencyInjectable, IKillStatsListener
{
    #region Private Members

    TeamDeathmatchStatsView _view;
    int _killLimit = -1;
    uint _localPeer;

    StatsObserverRegistry _teamStats;
    PlayerIdProvider _playerId;
    IServiceRequestFactory _serviceRequests;
    StatsUpdateRegistry _statsRegistry;

    #endregion

    #region Injections

    [Inject]
    public StatsObserverRegistry TeamStats
    {
        private get
        {
            return _teamStats;
        }
        set
        {
            _teamStats = value;
        }
    }

    [Inject]
    public PlayerIdProvider PlayerId
    {
        private get
        {
            return _playerId;
        }
        set
        {
            _playerId = value;
        }
    }

    [Inject]
    public IServiceRequestFactory ServiceRequests
    {
        private get
        {
            return _serviceRequests;
        }
        set
        {
            _serviceRequests = value;
        }
    }

    [Inject]
    public StatsUpdateRegistry StatsRegistry
    {
        private get
        {
            return _statsRegistry;
        }
        set
        {
            _statsRegistry = value;
        }
    }

    #endregion

    #region IEngine

    public void BindView(TeamDeathmatchStatsView view)
    {
        _view = view;

        if (_killLimit > -1)
            _view.SetKillLimit(_killLimit);

        StatsRegistry.AddView(this);
    }

    /// <summary>
    /// The cached id decides which kill entries ApplyKillStats marks as the local player's.
    /// </summary>
    void IDependencyInjectable.OnDependenciesInjected()
    {
        _localPeer = PlayerId.GetLocalPlayerId();
    }

    public void OnFrameworkDestroyed()
    {
        StatsRegistry.RemoveView(this);
    }

    #endregion IEngine

    #region Scoreboard Actions

    /// <summary>
    /// Only HideAll has an effect; every other style leaves the view as it is.
    /// </summary>
    public void SetStyle(HudStyle hudStyle)
    {
        switch (hudStyle)
        {
            case HudStyle.HideAll:
                _view.Hide();
                break;
        }
    }

    #endregion Scoreboard Actions

    #region Team Dead Match

    public void UpdateKillLimit(int killLimit)
    {
        _killLimit = killLimit;
        if (_view != null)
            _view.SetKillLimit(_killLimit);
    }

    /// <summary>
    /// Each entry with more than zero kills updates the bound view, flagged as local when its peer
    /// id equals the cached local id. The int key and uint id are compared as long values, so a
    /// negative key never matches. Zero-kill entries are skipped.
    /// </summary>
    public void ApplyKillStats(IDictionary<int,int> peerIdsAndKillsDict, bool nextTeamWins)
    {
        foreach (KeyValuePair<int, int> peerKills in peerIdsAndKillsDict)
        {
            int kills = peerKills.Value;
            if (kills > 0)
            {
                _view.UpdateStats(peerKills.Key == _localPeer, kills);
            }
        }
        
        if (nextTeamWins)
        {
            _view.SetNextTeamWins();
        }
    }

    #endregion Team Dead Match
}
