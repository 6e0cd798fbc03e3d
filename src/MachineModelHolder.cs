/*
 * Pairs a state controller with a MachineModel built by copying the given one.
 */
using Simulation;

internal sealed class MachineModelHolder
{
    public MachineModel Model;

    public MachineStateController Controller;

    public MachineModelHolder(MachineModel model, MachineStateController controller)
    {
        Model = new MachineModel(model);
        Controller = controller;
    }
}
