using Svelto.DataStructures;

/// <summary>
/// Who is shooting at the local player, and the damage of the current batch of hits.
/// </summary>
internal sealed class TargetingState
{
	int target = -1;
	uint batchDamage;

	/// <summary>
	/// The player shooting at the local player, -1 for none.
	/// </summary>
	public int TargetId
	{
		get { return target; }
	}

	/// <summary>
	/// The shooter becomes the target; the damage of these chunks joins the batch and is returned.
	/// </summary>
	public uint AccumulateDamage(int shooterId, FasterList<ChunkDamageInfo> chunks)
	{
		uint damage = 0;
		for (int i = 0; i < chunks.Count; i++)
			damage += (uint)chunks[i].damage;
		target = shooterId;
		batchDamage += damage;
		return damage;
	}

	public void EndDamageBatch()
	{
		batchDamage = 0;
	}

	public void ClearTarget()
	{
		target = -1;
	}
}
