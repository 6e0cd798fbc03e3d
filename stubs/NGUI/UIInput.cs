// Stand-in for NGUI's UIInput: a text field whose change callback runs with the field as current; the host or a test types into it.
using System;
using UnityEngine;

internal sealed class UIInput : MonoBehaviour
{
	public static UIInput current;
	public string value = string.Empty;
	public Action onChange;

	public void Type(string text)
	{
		value = text;
		current = this;
		if (onChange != null)
			onChange();
		current = null;
	}
}
