using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The garage's slot list, showing each slot's thumbnail as it arrives.
/// </summary>
internal sealed class GarageSlotView : MonoBehaviour
{
	internal readonly Dictionary<uint, Texture2D> thumbnails = new Dictionary<uint, Texture2D>();

	public void ShowThumbnail(UniqueSlotIdentifier slot, Texture2D thumbnail)
	{
		thumbnails[slot.slot] = thumbnail;
	}
}
