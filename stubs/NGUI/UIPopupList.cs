// Stand-in for NGUI's UIPopupList: a drop-down list of labelled items, each with its data; value is the selected label, and the change callback runs with the list as current when the host or a test picks an item's data (a listed item's label becomes the value).
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public readonly List<string> items = new List<string>();
	public readonly List<object> itemData = new List<object>();
	public Action onChange;
	object picked;

	public string value { get; set; }

	/// <summary>
	/// The data picked, else the data of the item with the selected label; null when neither.
	/// </summary>
	public object data
	{
		get
		{
			if (picked != null)
				return picked;
			int index = items.IndexOf(value);
			return index < 0 ? null : itemData[index];
		}
	}

	public void Clear()
	{
		items.Clear();
		itemData.Clear();
	}

	public void AddItem(string text, object data)
	{
		items.Add(text);
		itemData.Add(data);
	}

	public void Select(object itemData)
	{
		picked = itemData;
		int index = this.itemData.IndexOf(itemData);
		if (index >= 0)
			value = items[index];
		current = this;
		if (onChange != null)
			onChange();
		current = null;
	}
}
