/*
 * Applies a team change to a fusion tower described by a TowerRequest payload. Inject stores the
 * request. Execute records the new team, starts the BuildTower coroutine, switches colliders,
 * presentation and effects by ally status, and publishes a status event. Each step maps the
 * request's tower id to a target index through IndexLookup and uses that index to look up the
 * tower's GameObject, chunks, rigidbody, sound player or cube events. The coroutine removes the
 * tower's target and chunks, resets chunk textures, plays a rebuild sound and logs any chunk not
 * at full health.
 */
using Svelto.Command;
using Svelto.IoC;
using Svelto.Tasks;

using System.Collections;
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using UnityEngine;

internal sealed class FusionTowerCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{

    #region Implelment ICommand

    /// <summary>
    /// Keeps the payload only if it is a TowerRequest; any other payload leaves _request null, and
    /// every later step reads the tower and team ids from it.
    /// </summary>
    public ICommand Inject(object payload)
    {
        _request = payload as TowerRequest;
        return this;
    }

    [Inject]
    public IAssetLoader IndexLookup
    {
        private get
        {
            return _indexLookup;
        }
        set
        {
            _indexLookup = value;
        }
    }

    [Inject]
    public TowerRemovalService RemovalService
    {
        private get
        {
            return _removalService;
        }
        set
        {
            _removalService = value;
        }
    }

    [Inject]
    public TowerChunkRegistry ChunkRegistry
    {
        private get
        {
            return _chunkRegistry;
        }
        set
        {
            _chunkRegistry = value;
        }
    }

    [Inject]
    public TargetObjectRegistry ViewFactory
    {
        private get
        {
            return _viewFactory;
        }
        set
        {
            _viewFactory = value;
        }
    }

    [Inject]
    public TargetRegistry TeamStore
    {
        private get
        {
            return _teamStore;
        }
        set
        {
            _teamStore = value;
        }
    }

    [Inject]
    public MessageBus StatusPublisher
    {
        private get
        {
            return _statusPublisher;
        }
        set
        {
            _statusPublisher = value;
        }
    }

    [Inject]
    public TowerPresentation Presentation
    {
        private get
        {
            return _presentation;
        }
        set
        {
            _presentation = value;
        }
    }

    [Inject]
    public DisconnectInfo CubeEvents
    {
        private get
        {
            return _cubeEvents;
        }
        set
        {
            _cubeEvents = value;
        }
    }

    [Inject]
    public TowerColliderSwitch ColliderSwitch
    {
        private get
        {
            return _colliderSwitch;
        }
        set
        {
            _colliderSwitch = value;
        }
    }

    [Inject]
    public TowerSoundFactory SoundFactory
    {
        private get
        {
            return _soundFactory;
        }
        set
        {
            _soundFactory = value;
        }
    }

    [Inject]
    public BodyRegistry BodyProvider
    {
        private get
        {
            return _bodyProvider;
        }
        set
        {
            _bodyProvider = value;
        }
    }
    #endregion

    #region ICommand

    /// <summary>
    /// UpdateTeam runs first so the IsAlly and IsAllyTeam queries in the later steps see the tower
    /// under its new team. BuildTower is only started here; its chunk removal comes after the
    /// coroutine's two yields, so it follows the synchronous steps below.
    /// </summary>
    public void Execute()
    {
        Utility.Console.Log(StringTable2.Get(462340793) + _request.GetTowerId() + StringTable2.Get(462340804) + _request.GetTeamId());

        UpdateTeam();
        TaskRunner.Instance.Run(BuildTower);
        UpdateColliders();
        UpdateEffects();
        PublishStatus();
    }

    #endregion

    #region Tower Update

    /// <summary>
    /// Reads the tower's ally status, updates its presentation with it, then passes the negated
    /// flag to SwitchColliders along with the tower's GameObject.
    /// </summary>
    void UpdateColliders()
    {
        bool isAlly = TeamStore.IsAlly(TargetType.FusionTower, _request.GetTowerId());
        UpdatePresentation(isAlly);

        int towerIndex = IndexLookup.GetTargetIndex(TargetType.FusionTower, _request.GetTowerId());
        GameObject tower = ViewFactory.GetGameObject(TargetType.FusionTower, towerIndex);
        ColliderSwitch.SwitchColliders(!isAlly, tower);
    }

    void UpdateTeam()
    {
        TeamStore.SetTeam(TargetType.FusionTower, _request.GetTowerId(), _request.GetTeamId());
    }

    void PublishStatus()
    {
        bool isAllyTeam = TeamStore.IsAllyTeam(_request.GetTeamId());
        TargetEvent targetEvent = new TargetEvent(_request.GetTowerId(), _request.GetTeamId(), isAllyTeam, TargetType.FusionTower, null, null);
        StatusPublisher.RaiseHealthUpdated(targetEvent);
    }

    void UpdatePresentation(bool isAlly)
    {
        Presentation.ChangeTeam(isAlly, _request.GetTowerId());
    }

    /// <summary>
    /// Finds the FusionTowerEffect and CubeFusionTower among the tower's children and switches both
    /// by ally status; the effect gets an empty completion callback.
    /// </summary>
    void UpdateEffects()
    {
        int towerIndex = IndexLookup.GetTargetIndex(TargetType.FusionTower, _request.GetTowerId());
        GameObject tower = ViewFactory.GetGameObject(TargetType.FusionTower, towerIndex);
        FusionTowerEffect effect = tower.GetComponentInChildren<FusionTowerEffect>();
        bool isAlly = TeamStore.IsAlly(TargetType.FusionTower, _request.GetTowerId());

        effect.ChangeTeam(isAlly, () => { });

        CubeFusionTower cubeTower = tower.GetComponentInChildren<CubeFusionTower>();
        cubeTower.SwitchColours(isAlly);
    }

    /// <summary>
    /// Captures the tower index before yielding, waits two runner steps, then removes the target,
    /// resets chunk textures, empties the chunk set and plays the rebuild sound at the tower's
    /// rigidbody transform.
    /// </summary>
    IEnumerator BuildTower()
    {
        int towerId = _request.GetTowerId();
        int towerIndex = IndexLookup.GetTargetIndex(TargetType.FusionTower, towerId);

        yield return null;
        yield return null;

        RemovalService.RemoveTarget(TargetType.FusionTower, towerIndex);
        ResetChunkTextures(towerId);

        HashSet<ChunkDamageInfo> chunks = ChunkRegistry.GetChunks(TargetType.FusionTower, towerIndex);
        // Loops until the set returned by GetChunks is empty, so it ends only as RemoveChunks
        // takes entries out of that same set.
        while (chunks.Count > 0)
        {
            RemovalService.RemoveChunks(chunks, TargetType.FusionTower, towerIndex);
        }

        Rigidbody body = BodyProvider.GetRigidbody(TargetType.FusionTower, towerIndex);
        TowerAudioPlayer sound = SoundFactory.GetAudioPlayer(TargetType.FusionTower, towerIndex);
        sound.Play(SoundEvents.FusionTowerRebuild, 4f, body.transform);

        // Runs last so the health check sees the chunks after removal and texture reset.
        ReportDamagedChunks();
    }

    /// <summary>
    /// Does nothing when no ChunkMeshUpdater is among the tower's children; otherwise the
    /// damaged-chunk set goes in as the second argument of the destroy-texture update and the first
    /// argument of the damage-texture update.
    /// </summary>
    void ResetChunkTextures(int towerId)
    {
        int towerIndex = IndexLookup.GetTargetIndex(TargetType.FusionTower, towerId);
        GameObject tower = ViewFactory.GetGameObject(TargetType.FusionTower, towerIndex);
        ChunkMeshUpdater meshUpdater = tower.GetComponentInChildren<ChunkMeshUpdater>();

        if (meshUpdater != null)
        {
            // The cube events are looked up by tower index, as in ReportDamagedChunks.
            CubeEventSource cubeEvents = CubeEvents.GetCubeEvents(TargetType.FusionTower, towerIndex);
            HashSet<ChunkDamageInfo> damagedChunks = cubeEvents.GetDamagedChunks();

            meshUpdater.UpdateDestroyTexture(null, damagedChunks);
            meshUpdater.UpdateDamageTexture(damagedChunks, null);
        }
    }

    /// <summary>
    /// Logs remotely each chunk whose current health still differs from its total health after the
    /// rebuild, with the chunk id as detail; chunks at full health produce nothing.
    /// </summary>
    void ReportDamagedChunks()
    {
        int towerIndex = IndexLookup.GetTargetIndex(TargetType.FusionTower, _request.GetTowerId());
        CubeEventSource cubeEvents = CubeEvents.GetCubeEvents(TargetType.FusionTower, towerIndex);
        HashSet<ChunkDamageInfo> damagedChunks = cubeEvents.GetDamagedChunks();

        foreach (ChunkDamageInfo chunk in damagedChunks)
        {
            if (chunk.currentHealth != chunk.totalHealth)
            {
                RemoteLogger.LogErrorDetails(StringTable2.Get(462340820), chunk.chunkId.ToString(), null, null);
            }
        }
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Set by Inject and read by every step; the services below are reached only through the
    /// private getters of the injected properties above.
    /// </summary>
    TowerRequest _request;
    IAssetLoader _indexLookup;

    TowerRemovalService _removalService;
    TowerChunkRegistry _chunkRegistry;

    TargetObjectRegistry _viewFactory;
    TargetRegistry _teamStore;

    MessageBus _statusPublisher;
    TowerPresentation _presentation;

    DisconnectInfo _cubeEvents;
    TowerColliderSwitch _colliderSwitch;

    TowerSoundFactory _soundFactory;
    BodyRegistry _bodyProvider;
    #endregion
};
