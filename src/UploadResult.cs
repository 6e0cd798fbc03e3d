/// <summary>
/// The machine the lobby stored an uploaded robot as, and the garage slot it went to.
/// </summary>
internal sealed class UploadResult
{
	public readonly int machineId;
	public readonly uint slot;

	public UploadResult(int machineId, uint slot)
	{
		this.machineId = machineId;
		this.slot = slot;
	}
}
