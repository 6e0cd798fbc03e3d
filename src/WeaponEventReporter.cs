/*
 * Reports two gameplay moments, loot cube openings and a despawn action registered on the Context,
 * as named game events through a native events wrapper. RegisterCallbacks and UnregisterCallbacks
 * attach and detach both handlers alongside the base class's own callbacks. Each handler builds a
 * list of string pieces. TriggerGameEvent joins those pieces in a shared payload buffer and sends
 * the name and payload against the event source's session, but only while the reporter is active.
 */
using System;
using OWGameEvents;
using Simulation.Hardware.Weapons;
using Svelto.IoC;

internal sealed class WeaponEventReporter : HardwareTelemetry
{
    private IEventDispatcher _eventDispatcher;

    public WeaponEventReporter()
    {
    }

    /// <summary>
    /// Filled by the IoC container; it must be set before RegisterCallbacks runs, since that method
    /// subscribes to it.
    /// </summary>
    [Inject]
    internal IEventDispatcher EventDispatcher
    {
        get
        {
            return this._eventDispatcher;
        }
        set
        {
            this._eventDispatcher = value;
        }
    }

    protected override void RegisterCallbacks()
    {
        base.RegisterCallbacks();
        this.Context.AddAction(new Action(this.OnToonDespawned));
        this.EventDispatcher.CubeOpened += new Action<int>(this.OnLootCubeObtained);
    }

    protected override void UnregisterCallbacks()
    {
        base.UnregisterCallbacks();
        this.Context.RemoveAction(new Action(this.OnToonDespawned));
        // Unsubscribing with a new delegate works because delegates with the same target and
        // method compare equal.
        this.EventDispatcher.CubeOpened -= new Action<int>(this.OnLootCubeObtained);
    }

    /// <summary>
    /// The event is chosen by Targets.IsAlly for the challenger; only the non-ally event also
    /// carries the challenger's name.
    /// </summary>
    private void OnLootCubeObtained(int challengerID)
    {
        if (!this.Targets.IsAlly(TargetType.Player, challengerID))
        {
            string eventName = StringTable2.GetString(462368627);
            // Pieces are concatenated with no separator added, so any delimiters must come from
            // the looked-up strings themselves.
            string[] values = new string[]
            {
                StringTable2.GetString(462367377),
                StringTable2.GetString(462368407),
                StringTable2.GetString(462367443),
                this.Names.GetPlayerNameFromID(challengerID),
                StringTable2.GetString(462367443),
                StringTable2.GetString(462367408),
                StringTable2.GetString(462367467),
                this.Stats.GetElapsedTime().ToString(),
                StringTable2.GetString(462367481)
            };
            this.TriggerGameEvent(eventName, values);
        }
        else
        {
            string eventName = StringTable2.GetString(462368418);
            string[] values = new string[]
            {
                StringTable2.GetString(462367377),
                StringTable2.GetString(462367467),
                this.Stats.GetElapsedTime().ToString(),
                StringTable2.GetString(462367481)
            };
            this.TriggerGameEvent(eventName, values);
        }
    }

    private void OnToonDespawned()
    {
        string eventName = StringTable2.GetString(462368613);
        string[] values = new string[]
        {
            StringTable2.GetString(462367377),
            StringTable2.GetString(462367467),
            this.Stats.GetElapsedTime().ToString(),
            StringTable2.GetString(462367481)
        };
        this.TriggerGameEvent(eventName, values);
    }

    private void TriggerGameEvent(string eventName, string[] values)
    {
        // While IsActive is false, events are dropped without touching the payload buffer.
        if (this.IsActive)
        {
            // EventPayload is a static buffer on HardwareTelemetry; clearing it first keeps text
            // from an earlier event out of this one.
            HardwareTelemetry.EventPayload.Length = 0;
            for (int i = 0; i < values.Length; i++)
            {
                HardwareTelemetry.EventPayload.Append(values[i]);
            }
            OwGameEventsDllWrapper.OwGameEvent gameEvent = new OwGameEventsDllWrapper.OwGameEvent();
            // Name and payload are both passed through StringEncoder before the native call
            // receives them.
            gameEvent.SetName(StringEncoder.Encode(eventName));
            gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
            OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
        }
    }

    protected override void OnDamageDealt(int sourceId, int victimId, int damage, TargetType type)
    {
        bool sourceIsAlly = this.Targets.IsAlly(TargetType.Player, sourceId);
        bool victimIsAlly = this.Targets.IsAlly(TargetType.Player, victimId);
        // The shared payload buffer is cleared even when no damage is applied.
        HardwareTelemetry.EventPayload.Length = 0;
        // Only negative damage reaches ApplyDamage; zero or positive values stop here.
        if (damage < 0)
        {
            this.ApplyDamage(sourceId, victimId, damage, sourceIsAlly, victimIsAlly);
        }
    }
}
