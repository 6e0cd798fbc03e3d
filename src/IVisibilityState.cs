/*
 * An enabled flag and an opacity, both with setters, plus dispatchers for VehicleEvent values and
 * int visibility changes.
 */
using Svelto.ECS.Legacy;

internal interface IVisibilityState
{
    bool IsEnabled();

    void SetEnabled(bool enabled);

    float GetOpacity();

    void SetOpacity(float opacity);

    Dispatcher<IVisibilityState, VehicleEvent> GetVehicleEventDispatcher();

    Dispatcher<IVisibilityState, int> GetVisibilityChangedDispatcher();
}
