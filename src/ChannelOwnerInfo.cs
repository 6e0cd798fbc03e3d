/// <summary>
/// The owner of a channel: the player's machine object in the scene, its id and its inputs.
/// </summary>
internal sealed class ChannelOwnerInfo
{
	public UnityEngine.GameObject Machine;
	public int machineId;
	public MachineInputWrapperBase[] inputs;
}
