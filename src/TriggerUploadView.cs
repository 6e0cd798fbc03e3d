using System;
using UnityEngine;

/// <summary>
/// The garage's upload button, with the line that tells why an upload cannot start.
/// </summary>
internal sealed class TriggerUploadView : MonoBehaviour
{
	public event Action OnTriggerUploadRequestedEvent = delegate { };

	internal string error;

	public void OnUploadClicked()
	{
		OnTriggerUploadRequestedEvent();
	}

	public void ShowUploadError(string message)
	{
		error = message;
	}
}
