/*
 * Exposes an array of WheelSpinItem values through a read-only property.
 */
using Svelto.Factories;

internal interface IWheelSpinItems
{
	Simulation.WheelSpinItem[] spinningItems {get;}
}
