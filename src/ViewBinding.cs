/*
 * Pairs a view Transform with a ChunkDamageInfo in two public, mutable fields.
 */
using UnityEngine;

internal sealed class ViewBinding
{
	public Transform viewTransform;
	public ChunkDamageInfo damageInfo;

	internal ViewBinding(Transform viewTransform, ChunkDamageInfo damageInfo)
	{
		this.viewTransform = viewTransform;
		this.damageInfo = damageInfo;
	}
}
