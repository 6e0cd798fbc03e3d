/*
 * Exposes a FasterList of WheelColliderData through a read-only property.
 */
using Svelto.DataStructures;

internal interface IWheelColliderList
{
	FasterList<Simulation.WheelColliderData> wheelColliders{get;}
}
