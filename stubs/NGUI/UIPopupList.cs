// Stand-in for NGUI's UIPopupList: a drop-down list of labelled items, each with its data; value is the selected label.
using System.Collections.Generic;

internal class UIPopupList : UnityEngine.MonoBehaviour
{
	public readonly List<string> items = new List<string>();
	public readonly List<object> itemData = new List<object>();

	public string value { get; set; }

	/// <summary>
	/// The data of the selected item; null when no item has the selected label.
	/// </summary>
	public object data
	{
		get
		{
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
}
