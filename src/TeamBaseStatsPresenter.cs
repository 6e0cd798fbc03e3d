/*
 * Routes per-team stat changes to one team stats view. Once dependencies are injected, it
 * registers a handler for every team id: the own-team handler for the player's team and the
 * other-team handler for the rest. AttachStatsView must run before any update or style call, since
 * those use the view directly. Attaching also adds the presenter to the view registry, and
 * framework destruction removes it.
 */
using System.Collections.Generic;

internal sealed class TeamBaseStatsPresenter : Svelto.Context.IWaitForFrameworkDestruction, IDependencyInjectable, IKillStatsListener
{
    private Simulation.TeamBaseStatsView _statsView;

    private StatsObserverRegistry _statsRegistry;

    private PlayerIdProvider _teamDataService;

    private StatsUpdateRegistry _viewRegistry;

    public TeamBaseStatsPresenter()
    {
    }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        uint ownTeamId = TeamDataService.GetMyTeamId();
        HashSet<int> teamIds = TeamDataService.GetTeamIds();
        foreach (int teamId in teamIds)
        {
            // The int team id is compared with the uint own id by widening both to long, so a
            // negative id never matches and gets the other-team handler.
            if (teamId == ownTeamId)
            {
                StatsRegistry.RegisterObserver(teamId, new StatsObserverRegistry.StatsChangedHandler(UpdateOwnTeamStats));
            }
            else
            {
                StatsRegistry.RegisterObserver(teamId, new StatsObserverRegistry.StatsChangedHandler(UpdateOtherTeamStats));
            }
        }
    }

    [Svelto.IoC.Inject]
    public StatsObserverRegistry StatsRegistry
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

    [Svelto.IoC.Inject]
    public PlayerIdProvider TeamDataService
    {
        private get
        {
            return _teamDataService;
        }
        set
        {
            _teamDataService = value;
        }
    }

    [Svelto.IoC.Inject]
    public StatsUpdateRegistry ViewRegistry
    {
        private get
        {
            return _viewRegistry;
        }
        set
        {
            _viewRegistry = value;
        }
    }

    public void OnFrameworkDestroyed()
    {
        ViewRegistry.RemoveView(this);
    }

    /// <summary>
    /// Only the Hidden style has an effect; any other style leaves the view as it is.
    /// </summary>
    public void SetStyle(HudStyle style)
    {
        if (style == HudStyle.Hidden)
        {
            _statsView.Hide();
        }
    }

    /// <summary>
    /// The view is stored before the presenter joins the registry, so it is set before any registry
    /// call can reach it.
    /// </summary>
    public void AttachStatsView(Simulation.TeamBaseStatsView view)
    {
        _statsView = view;
        ViewRegistry.AddView(this);
    }

    /// <summary>
    /// The flag passed to the view is true here and false in UpdateOtherTeamStats, marking whether
    /// the value belongs to the player's own team.
    /// </summary>
    public void UpdateOwnTeamStats(float value)
    {
        _statsView.UpdateStats(true, value);
    }

    public void UpdateOtherTeamStats(float value)
    {
        _statsView.UpdateStats(false, value);
    }
}
