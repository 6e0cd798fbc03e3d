using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks the chunks of a mesh as damaged or destroyed in its textures. Each update takes the
/// chunks to mark and the chunks to clear; either may be null.
/// </summary>
internal sealed class ChunkMeshUpdater : MonoBehaviour
{
	public readonly HashSet<ChunkDamageInfo> destroyedMarks = new HashSet<ChunkDamageInfo>();
	public readonly HashSet<ChunkDamageInfo> damageMarks = new HashSet<ChunkDamageInfo>();

	public void UpdateDestroyTexture(HashSet<ChunkDamageInfo> destroyed, HashSet<ChunkDamageInfo> cleared)
	{
		Update(destroyedMarks, destroyed, cleared);
	}

	public void UpdateDamageTexture(HashSet<ChunkDamageInfo> cleared, HashSet<ChunkDamageInfo> damaged)
	{
		Update(damageMarks, damaged, cleared);
	}

	static void Update(HashSet<ChunkDamageInfo> marks, HashSet<ChunkDamageInfo> marked, HashSet<ChunkDamageInfo> cleared)
	{
		if (marked != null)
			marks.UnionWith(marked);
		if (cleared != null)
			marks.ExceptWith(cleared);
	}
}
