/*
 * Declares nine getters, each returning a Svelto legacy Dispatcher typed by CombatState and
 * ObjectiveEventData, one for each objective event. The events are capture started, stopped and
 * completed, then objective contested, reset, activated, deactivated, damaged and destroyed.
 * Callers reach each event through its own dispatcher object rather than through a shared one.
 */
using Loot;
using Svelto.ECS.Legacy;

internal interface CombatState
{
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetCaptureStarted();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetCaptureStopped();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetCaptureCompleted();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveContested();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveReset();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveActivated();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDeactivated();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDamaged();
    Svelto.ECS.Legacy.Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDestroyed();
}
