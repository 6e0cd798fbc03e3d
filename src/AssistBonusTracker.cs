/*
 * Keeps a running damage total per shooter id, fed by two callbacks from the injected notifier,
 * and pays out assist bonuses when a hit reports destruction. The dictionary and the stored max
 * health are shared by all handlers. Handlers are registered in OnDependenciesInjected and
 * unregistered in OnFrameworkDestroyed. A payout removes the shooter whose hit reported the
 * destruction, then rewards each remaining shooter whose total is more than a tenth of the max
 * health recorded for the local player. Every payout empties the totals afterwards.
 */
using System;
using System.Collections.Generic;
using Network.Events;
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.DataStructures;

internal sealed class AssistBonusTracker : IWaitForFrameworkDestruction, IDependencyInjectable {
    /// <summary>
    /// Shooter id mapped to the damage summed since the last clear. ResetAccumulation, a payout and
    /// framework destruction each clear it.
    /// </summary>
    private Dictionary<int, int> _damageByShooter;
    /// <summary>
    /// Local player's max health, copied once by OnMaxHealthSet; it is the denominator of the
    /// assist threshold in AwardAssistBonuses.
    /// </summary>
    private int _maxHealth;
    [Svelto.IoC.Inject]
    internal EntityChangeNotifier EventDispatcher {
      private get {
        return this._eventDispatcher;
      }
      set {
        this._eventDispatcher = value;
      }
    }
    private EntityChangeNotifier _eventDispatcher;
    [Svelto.IoC.Inject]
    internal TargetRegistry TargetProvider {
      private get {
        return this._targetProvider;
      }
      set {
        this._targetProvider = value;
      }
    }
    private TargetRegistry _targetProvider;
    [Svelto.IoC.Inject]
    internal INetworkCommandSender NetworkEvents {
      private get {
        return this._networkEvents;
      }
      set {
        this._networkEvents = value;
      }
    }
    private INetworkCommandSender _networkEvents;
    [Svelto.IoC.Inject]
    internal DamageRegistry TargetObserver {
      private get {
        return this._targetObserver;
      }
      set {
        this._targetObserver = value;
      }
    }
    private DamageRegistry _targetObserver;
    [Svelto.IoC.Inject]
    public CommandFactory EntityBuilder {
      private get {
        return this._entityBuilder;
      }
      set {
        this._entityBuilder = value;
      }
    }
    private CommandFactory _entityBuilder;

    /// <summary>
    /// The dictionary is created before the handlers that write to it are registered.
    /// </summary>
    void IDependencyInjectable.OnDependenciesInjected() {
      this._damageByShooter = new Dictionary<int, int>();
      this.EventDispatcher.AddEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnPlayerHit));
      this.EventDispatcher.AddEntityGroupAddedCallback(new Action<int, FasterList<ChunkDamageInfo>>(this.OnEntityDamaged));
      this.TargetObserver.Subscribe(new Action<int, int>(this.OnMaxHealthSet));
    }

    /// <summary>
    /// Undoes the three registrations made at injection and drops all accumulated totals.
    /// </summary>
    void IWaitForFrameworkDestruction.OnFrameworkDestroyed() {
      this._damageByShooter.Clear();
      this.EventDispatcher.RemoveEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnPlayerHit));
      this.EventDispatcher.RemoveEntityGroupAddedCallback(new Action<int, FasterList<ChunkDamageInfo>>(this.OnEntityDamaged));
      this.TargetObserver.Unsubscribe(new Action<int, int>(this.OnMaxHealthSet));
    }

    public void ResetAccumulation() {
      this._damageByShooter.Clear();
    }

    /// <summary>
    /// On this path the local player's own damage is skipped, so it never enters the totals here;
    /// other shooters are summed.
    /// </summary>
    private void OnEntityDamaged(int shooterId, FasterList<ChunkDamageInfo> damages) {
      if (this.TargetProvider.IsLocalPlayer(TargetType.Player, shooterId))
        return;
      this.AccumulateDamage(shooterId, damages);
    }

    /// <summary>
    /// Damage is added before the destroyed check, but on destruction that shooter's whole entry is
    /// then removed, so the shooter reported with the destroying hit is never among those rewarded.
    /// </summary>
    private void OnPlayerHit(int shooterId, FasterList<ChunkDamageInfo> damages, bool destroyed) {
      this.AccumulateDamage(shooterId, damages);
      if (!destroyed)
        return;
      this.RemoveShooter(shooterId);
      this.AwardAssistBonuses();
    }

    private void RemoveShooter(int shooterId) {
      this._damageByShooter.Remove(shooterId);
    }

    /// <summary>
    /// Example: _maxHealth 1000, A dealt 150 and B 100. A gives 0.15 &gt; 0.1 and qualifies. B
    /// gives exactly 0.1 and does not, because the test is strict. Each qualifier gets its own UI
    /// command built from a SpawnRecord with the local player id. One network command carries all
    /// qualifiers, and it is sent only if there is at least one.
    /// </summary>
    private void AwardAssistBonuses() {
      List<int> assistingShooters = new List<int>();
      foreach (KeyValuePair<int, int> shooterDamage in this._damageByShooter)
      {
        if ((float) shooterDamage.Value / this._maxHealth > 0.1f)
        {
          assistingShooters.Add(shooterDamage.Key);
          SpawnRecord record = new SpawnRecord(shooterDamage.Key, this.TargetProvider.GetLocalPlayerId(), 1U, OwnerReference.EnergyPackM);
          this.EntityBuilder.Build<AssistBonusUICommand>().Inject(ref record).Execute();
        }
      }
      if (assistingShooters.Count > 0)
        this.NetworkEvents.SendNetworkCommand(NetworkEvent.AssistBonusRequest, new OpAssistBonus(assistingShooters));
      // Cleared whether or not anyone qualified, so the next destruction starts from zero.
      this._damageByShooter.Clear();
    }

    /// <summary>
    /// Ignores every player but the local one, and unsubscribes after the first match, so later
    /// max-health changes are not picked up.
    /// </summary>
    private void OnMaxHealthSet(int playerId, int maxHealth) {
      if (!this.TargetProvider.IsLocalPlayer(TargetType.Player, playerId))
        return;
      this.TargetObserver.Unsubscribe(new Action<int, int>(this.OnMaxHealthSet));
      this._maxHealth = maxHealth;
    }

    /// <summary>
    /// Example: an existing total of 40 plus damages 10 and 25 gives 75. An empty list still
    /// creates an entry of 0 for a new shooter.
    /// </summary>
    private void AccumulateDamage(int shooterId, FasterList<ChunkDamageInfo> damages) {
      int damage = 0;
      if (!this._damageByShooter.ContainsKey(shooterId))
        this._damageByShooter.Add(shooterId, 0);
      for (int index = 0; index < damages.Count; ++index)
        damage += damages[index].damage;
      this._damageByShooter[shooterId] = damage + this._damageByShooter[shooterId];
    }
}
