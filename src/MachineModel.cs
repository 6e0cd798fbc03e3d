/// <summary>
/// The model of a machine: its cubes.
/// </summary>
internal class MachineModel
{
}
