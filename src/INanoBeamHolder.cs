/*
 * Stores and returns a NanoBeamGfxController through a getter and a setter.
 */
using Simulation.Hardware.Weapons.Nano;

internal interface INanoBeamHolder
{
    NanoBeamGfxController GetNanoBeamGfx();
    void SetNanoBeamGfx(NanoBeamGfxController controller);
}
