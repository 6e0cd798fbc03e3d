// Stand-in for NGUI's UIPopupList: a drop-down list whose change callback runs with the list as current; the host or a test picks an item's data.
using System;
using UnityEngine;

internal sealed class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public object data;
	public Action onChange;

	public void Select(object itemData)
	{
		data = itemData;
		current = this;
		if (onChange != null)
			onChange();
		current = null;
	}
}
