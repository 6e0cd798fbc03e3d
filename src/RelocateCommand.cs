/*
 * Hides a player's machine. Inject supplies the player id, and Execute resolves the machine id,
 * its rigidbody, transform and cube event source. It then spawns debris for any chunks recorded as
 * damaged and deactivates the root of the machine's hierarchy. Inject must come before Execute, or
 * lookups run with the default id.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.DataStructures;
using UnityEngine;

internal sealed class RelocateCommand : ICommand, IInjectableCommand<int> {
    /// <summary>
    /// Stays -1 until Inject sets a player id.
    /// </summary>
    private int _playerId = -1;
    [Svelto.IoC.Inject]
    internal IAssetLoader HardwareQuery {
      private get {
        return this._hardwareQuery;
      }
      set {
        this._hardwareQuery = value;
      }
    }
    private IAssetLoader _hardwareQuery;
    [Svelto.IoC.Inject]
    internal TargetObjectRegistry TransformQuery {
      private get {
        return this._transformQuery;
      }
      set {
        this._transformQuery = value;
      }
    }
    private TargetObjectRegistry _transformQuery;
    [Svelto.IoC.Inject]
    internal BodyRegistry RigidbodyQuery {
      private get {
        return this._rigidbodyQuery;
      }
      set {
        this._rigidbodyQuery = value;
      }
    }
    private BodyRegistry _rigidbodyQuery;
    [Svelto.IoC.Inject]
    internal TowerSoundFactory Dispatcher {
      private get {
        return this._dispatcher;
      }
      set {
        this._dispatcher = value;
      }
    }
    private TowerSoundFactory _dispatcher;
    [Svelto.IoC.Inject]
    internal DisconnectInfo HitboxQuery {
      private get {
        return this._hitboxQuery;
      }
      set {
        this._hitboxQuery = value;
      }
    }
    private DisconnectInfo _hitboxQuery;
    [Svelto.IoC.Inject]
    internal WeaponHitResolver DebrisSpawner {
      private get {
        return this._debrisSpawner;
      }
      set {
        this._debrisSpawner = value;
      }
    }
    private WeaponHitResolver _debrisSpawner;
    [Svelto.IoC.Inject]
    internal TargetRegistry EntityQuery {
      private get {
        return this._entityQuery;
      }
      set {
        this._entityQuery = value;
      }
    }
    private TargetRegistry _entityQuery;
    [Svelto.IoC.Inject]
    internal IEffectSpawner Timer {
      private get {
        return this._timer;
      }
      set {
        this._timer = value;
      }
    }
    private IEffectSpawner _timer;

    /// <summary>
    /// Returns itself so Inject and Execute can be chained.
    /// </summary>
    public ICommand Inject(int playerId) {
      this._playerId = playerId;
      return this;
    }

    public void Execute() {
      this.HideMachine(this._playerId);
    }

    private void HideMachine(int playerId) {
      // Every lookup uses the Player target type, so the id is always treated as a player's.
      TargetType targetType = TargetType.Player;
      int machineId = this.HardwareQuery.GetMachineId(targetType, playerId);
      Rigidbody rigidbody = this.RigidbodyQuery.GetRigidbody(targetType, machineId);
      Transform machineTransform = this.TransformQuery.GetGameObject(targetType, machineId).transform;
      // The root, not the machine's own transform, is deactivated, so the whole hierarchy
      // containing the machine disappears.
      Transform root = StringEncoder.GetRoot(machineTransform).transform;
      CubeEventSource cubeEvents = this.HitboxQuery.GetCubeEvents(targetType, machineId);
      HashSet<ChunkDamageInfo> damagedChunks = cubeEvents.GetDamagedChunks();
      // Debris spawns only when chunks are damaged. The set is copied into a list sized to its
      // count; for example, three damaged chunks become a list of three, passed with the machine's
      // rigidbody.
      if (damagedChunks.Count > 0) {
        FasterList<ChunkDamageInfo> chunks = new FasterList<ChunkDamageInfo>(damagedChunks.Count);
        chunks.AddRange(damagedChunks);
        this.DebrisSpawner.SpawnDebris(chunks, rigidbody, targetType, playerId);
      }
      // Deactivation runs after any debris spawning, and whether or not any debris spawned.
      root.gameObject.SetActive(false);
    }
}
