/*
 * Plays the feedback for a cube rotation. It takes the machine's centre of mass as an integer key
 * in the XZ plane and checks that key against the damaged chunks. If the sub-menu graph says the
 * key returns to the player, it plays the swap sound and switches the sub-menu; otherwise it plays
 * the rotate sound.
 */
using System.Collections.Generic;
using Fabric;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

internal sealed class CubeRotateCommand : ICommand, IInjectableCommand<string>
{
    [Inject]
    internal IGuiScreenManager Navigator
    {
        private get;
        set;
    }

    [Inject]
    internal CubeEventSource CubeSource
    {
        private get;
        set;
    }

    [Inject]
    internal SubMenuSwapEngine CubeGraph
    {
        private get;
        set;
    }

    public void Execute()
    {
        MachineModel machineModel = this.CubeSource.GetMachineModel();
        Vector3 centerOfMass = this.CubeSource.GetCenterOfMass(machineModel);
        // The casts truncate toward zero and y is dropped, so a centre of (0.9, 4, -0.6) gives
        // Int3.zero and Execute returns with no sound.
        Int3 intKey = new Int3((int)centerOfMass.x, 0, (int)centerOfMass.z);

        if (intKey == Int3.zero)
        {
            return;
        }

        HashSet<ChunkDamageInfo> availableMenus = this.CubeSource.GetDamagedChunks();

        if (this.CubeGraph.DoesSubMenuReturnsToPlayer(availableMenus, intKey))
        {
            EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.SubMenuSwap));
            this.CubeGraph.SwitchSubMenuForPlayer(availableMenus, intKey);
        }
        else
        {
            EventManager.Instance.PostEvent(AudioFabricEvent.Name(AudioFabricGameEvents.CubeRotate));
        }
    }

    /// <summary>
    /// The string is ignored; the method only returns the command itself.
    /// </summary>
    public ICommand Inject(string input)
    {
        return this;
    }
}
