/// <summary>
/// A machine stunned in battle, as the network reports it.
/// </summary>
internal struct NetworkStunnedMachineData
{
}
