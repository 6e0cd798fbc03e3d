/*
 * Legacy component that exposes a WheelColliderData array and checks with HasWheelData whether any
 * wheel data is present.
 */
using Svelto.ECS.Legacy;

internal interface IWheelDataHolder : Svelto.ES.Legacy.IComponent
{
    Simulation.WheelColliderData[] wheelData { get; }

    bool HasWheelData();
}
