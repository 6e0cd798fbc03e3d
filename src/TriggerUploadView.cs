using System;
using UnityEngine;

/// <summary>
/// The garage's upload button, which clicks, with the line that tells why an upload cannot start.
/// </summary>
internal sealed class TriggerUploadView : MonoBehaviour
{
	readonly MenuEventPoster sounds = new MenuEventPoster();

	public event Action OnTriggerUploadRequestedEvent = delegate { };

	internal string error;

	public void OnUploadClicked()
	{
		sounds.PostPrimaryEvent();
		OnTriggerUploadRequestedEvent();
	}

	public void ShowUploadError(string message)
	{
		error = message;
	}
}
