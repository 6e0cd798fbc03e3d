using System;
using UnityEngine;

/// <summary>
/// The chat's channel filter: a popup list of channels. Dispatch sends a message from it to the
/// chat window's listeners.
/// </summary>
internal sealed class ChatFilterView : MonoBehaviour
{
	public UIPopupList popupList;

	public event Action<ScreenMessage> Dispatched = delegate { };

	internal void Dispatch(ScreenMessage.ScreenAction action, string text)
	{
		Dispatched(new ScreenMessage(action, text));
	}
}
