/*
 * Reports team base events through a native game-events wrapper. Registration hooks an action
 * callback, base-hit and base-destroyed callbacks, and target-added and damage listeners.
 * Target-added seeds each side's base health and half threshold, and damage updates that health.
 * Dropping below half, hits and destruction fire named events whose payloads join table strings,
 * shooter names and elapsed time. Half-health and hit events share per-side timers that must reach
 * 5 before firing again and are reset to 0 afterwards. Tick runs only once targets are ready and
 * started with at least two bases, and it keeps the set of players near the local team's base.
 */
using System;
using System.Collections.Generic;
using OWGameEvents;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;

sealed class TeamBaseEventReporter : HardwareTelemetry
{
    public TeamBaseEventReporter()
    {
    }

    protected override void RegisterCallbacks()
    {
        // Base registrations come first; UnregisterCallbacks removes the same five handlers in the
        // same order.
        base.RegisterCallbacks();
        Context.AddAction(new Action(OnActionTriggered));
        Hits.AddTeamBaseGroupAddedCallback(new Action<int, int, FasterList<ChunkDamageInfo>>(OnBaseHit));
        Hits.AddTeamBaseAddedCallback(new Action<int, int, FasterList<ChunkDamageInfo>, bool>(OnBaseDestroyed));
        Damage.RegisterTargetAddedListener(new Action<TargetEvent, int>(OnTargetAdded));
        Damage.RegisterDamageListener(new Action<TargetType, int, int, float>(OnDamage));
    }

    protected override void UnregisterCallbacks()
    {
        base.UnregisterCallbacks();
        // A new delegate for the same instance and method compares equal to the one added in
        // RegisterCallbacks.
        Context.RemoveAction(new Action(OnActionTriggered));
        Hits.RemoveTeamBaseGroupAddedCallback(new Action<int, int, FasterList<ChunkDamageInfo>>(OnBaseHit));
        Hits.RemoveTeamBaseAddedCallback(new Action<int, int, FasterList<ChunkDamageInfo>, bool>(OnBaseDestroyed));
        Damage.UnregisterTargetAddedListener(new Action<TargetEvent, int>(OnTargetAdded));
        Damage.UnregisterDamageListener(new Action<TargetType, int, int, float>(OnDamage));
    }

    void OnDamage(TargetType targetType, int targetId, int damage, float amount)
    {
        // Damage to any other target type is ignored.
        if (targetType == TargetType.TeamBase)
        {
            if (Targets.IsAlly(targetType, targetId))
            {
                // The damage value is added, exactly as passed, to the running health seeded by
                // OnTargetAdded.
                AllyBaseHealth += damage;
                // Example: a base added with 1000 health has a threshold of 500. The event fires
                // once the running value is below 500 and the ally timer has reached 5, and
                // resetting the timer to 0 holds off the next one.
                if (AllyBaseHealth < AllyBaseHalfHealth && AllyBaseEventTimer >= 5f)
                {
                    TriggerEvent(StringTable2.Decode(462368714), new string[]
                    {
                        StringTable2.Decode(462367377),
                        StringTable2.Decode(462367467),
                        Stats.GetElapsedTime().ToString(),
                        StringTable2.Decode(462367481)
                    });
                    AllyBaseEventTimer = 0f;
                }
            }
            else
            {
                // Any base not reported as allied counts as the enemy base.
                EnemyBaseHealth += damage;
                if (EnemyBaseHealth < EnemyBaseHalfHealth && EnemyBaseEventTimer >= 5f)
                {
                    TriggerEvent(StringTable2.Decode(462368751), new string[]
                    {
                        StringTable2.Decode(462367377),
                        StringTable2.Decode(462367467),
                        Stats.GetElapsedTime().ToString(),
                        StringTable2.Decode(462367481)
                    });
                    EnemyBaseEventTimer = 0f;
                }
            }
        }
    }

    void OnTargetAdded(TargetEvent targetEvent, int health)
    {
        // Seeds the side's health and threshold; until this runs for a base, OnDamage compares
        // against whatever those fields already held.
        if (targetEvent.targetType == TargetType.TeamBase)
        {
            if (Targets.IsAlly(targetEvent.targetType, targetEvent.targetId))
            {
                AllyBaseHealth = health;
                // Integer halving: 1001 gives 500.
                AllyBaseHalfHealth = health / 2;
            }
            else
            {
                EnemyBaseHealth = health;
                EnemyBaseHalfHealth = health / 2;
            }
        }
    }

    void OnBaseDestroyed(int shooterId, int targetId, FasterList<ChunkDamageInfo> chunks, bool isDestroyed)
    {
        // Destruction events ignore the timers and fire for every destroyed base.
        if (isDestroyed)
        {
            if (Targets.IsAlly(TargetType.TeamBase, targetId))
            {
                TriggerEvent(StringTable2.Decode(462368753), BuildShooterData(shooterId));
            }
            else
            {
                TriggerEvent(StringTable2.Decode(462368537), BuildShooterData(shooterId));
            }
        }
    }

    void OnBaseHit(int shooterId, int targetId, FasterList<ChunkDamageInfo> chunks)
    {
        // A hit on the allied base before its timer reaches 5 also fails the else-if test, so
        // nothing fires; neither branch touches the other side's timer.
        if (Targets.IsAlly(TargetType.TeamBase, targetId) && AllyBaseEventTimer >= 5f)
        {
            TriggerEvent(StringTable2.Decode(462368574), BuildShooterData(shooterId));
            AllyBaseEventTimer = 0f;
        }
        else if (!Targets.IsAlly(TargetType.TeamBase, targetId) && EnemyBaseEventTimer >= 5f)
        {
            TriggerEvent(StringTable2.Decode(462368579), BuildShooterData(shooterId));
            EnemyBaseEventTimer = 0f;
        }
    }

    void OnActionTriggered()
    {
        // Uses the same four-part payload shape as the half-health events, with the elapsed time
        // as the third entry.
        TriggerEvent(StringTable2.Decode(462368613), new string[]
        {
            StringTable2.Decode(462367377),
            StringTable2.Decode(462367467),
            Stats.GetElapsedTime().ToString(),
            StringTable2.Decode(462367481)
        });
    }

    string[] BuildShooterData(int shooterId)
    {
        // Nine entries, with the shooter's name fourth and the elapsed time eighth; TriggerEvent
        // joins them without separators.
        return new string[]
        {
            StringTable2.Decode(462367377),
            StringTable2.Decode(462367253),
            StringTable2.Decode(462367443),
            Names.GetPlayerNameFromID(shooterId),
            StringTable2.Decode(462367443),
            StringTable2.Decode(462367408),
            StringTable2.Decode(462367467),
            Stats.GetElapsedTime().ToString(),
            StringTable2.Decode(462367481)
        };
    }

    void TriggerEvent(string eventName, string[] data)
    {
        // Events are dropped while inactive, before any payload is built.
        if (!IsActive)
            return;

        // The shared builder is cleared before reuse, so each event carries only this call's data.
        EventPayload.Length = 0;
        for (int i = 0; i < data.Length; i++)
        {
            EventPayload.Append(data[i]);
        }

        var gameEvent = new OwGameEventsDllWrapper.OwGameEvent();
        // Name and data both pass through StringEncoder before going to the native trigger
        // together with the session handle.
        gameEvent.SetName(StringEncoder.Encode(eventName));
        gameEvent.SetData(StringEncoder.Encode(EventPayload.ToString()));
        OwGameEventsDllWrapper.owgame_events_trigger_event(EventSource.GetSessionHandle(), ref gameEvent);
    }

    public override void Tick(float deltaTime)
    {
        if (!IsEnabled)
            return;

        // Until targets are ready and started and at least two team bases exist, base.Tick and
        // UpdateTargets are skipped as well.
        if (Targets.IsReady() && Targets.HasStarted() && Ids.GetCount(TargetType.TeamBase) >= 2)
        {
            base.Tick(deltaTime);
            UpdateTargets(deltaTime);

            List<int> playerIds = Targets.GetIds(TargetType.Player);
            // The local player's team id picks that team's base machine, whose body serves as the
            // reference point.
            int localTeamId = Targets.GetTeamId(TargetType.Player, Targets.GetLocalPlayerId());
            int baseMachineId = Ids.GetMachineId(TargetType.TeamBase, localTeamId);
            Rigidbody baseBody = Bodies.GetRigidbody(TargetType.TeamBase, baseMachineId);

            // A player without a rigidbody is dropped from the watched set.
            for (int i = playerIds.Count - 1; i >= 0; i--)
            {
                int playerId = playerIds[i];
                int machineId = Ids.GetMachineId(TargetType.Player, playerId);
                Rigidbody body = Bodies.GetRigidbody(TargetType.Player, machineId);
                if (body == null)
                {
                    WatchedTargets.Remove(playerId);
                }
                else
                {
                    // Comparing squared distances avoids a square root; 22500 is 150 squared, so a
                    // player 100 units away (10000) counts as near.
                    bool isNear = Vector3.SqrMagnitude(baseBody.worldCenterOfMass - body.worldCenterOfMass) < 22500f;
                    // The Contains checks add an id on entering the radius and remove it on
                    // leaving, so it is never added twice.
                    if (isNear && !WatchedTargets.Contains(playerId))
                    {
                        WatchedTargets.Add(playerId);
                    }
                    else if (!isNear && WatchedTargets.Contains(playerId))
                    {
                        WatchedTargets.Remove(playerId);
                    }
                }
            }
        }
    }
}
