using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Preview objects by slot; a slot never set holds nothing.
/// </summary>
internal sealed class CubePreviewSlots
{
	readonly List<GameObject> slots = new List<GameObject>();

	public GameObject GetPreview(int slot)
	{
		return slot < slots.Count ? slots[slot] : null;
	}

	public void SetPreview(int slot, GameObject preview)
	{
		while (slots.Count <= slot)
			slots.Add(null);
		slots[slot] = preview;
	}

	public void ClearPreviews()
	{
		slots.Clear();
	}
}
