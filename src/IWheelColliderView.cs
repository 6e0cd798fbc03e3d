/*
 * Receives WheelColliderData and a separate notification that a wheel collider has been activated.
 */
using Svelto.ECS.Legacy;

internal interface IWheelColliderView
{
    void SetWheelColliderInfo(Simulation.WheelColliderData wheelColliderData);

    void WheelColliderActivated();
}
