/// <summary>
/// A machine was stunned, or recovered from a stun.
/// </summary>
internal struct MachineStunnedData
{
	public int machineId;
	public bool isStunned;
}
