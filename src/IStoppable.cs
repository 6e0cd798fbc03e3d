/*
 * Exposes a stopped flag that callers can both read and write.
 */
using Client.UI;
using Simulation.Hardware.Movement;
using Svelto.ECS.Legacy;
using WellFired.Modules;

internal interface IStoppable
{

    bool stopped { get; set; }
}
