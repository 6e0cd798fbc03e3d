/// <summary>
/// A cube spawned on a machine: the machine's world id and the cell.
/// </summary>
internal sealed class SpawnRequest
{
	public readonly int worldUid;
	public readonly Byte3 position;

	public SpawnRequest(int worldUid, Byte3 position)
	{
		this.worldUid = worldUid;
		this.position = position;
	}
}
