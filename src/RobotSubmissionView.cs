using System;
using UnityEngine;

/// <summary>
/// The submission panel: the robot's name and thumbnail, what it would earn and what uploading
/// costs; confirming sends the name and description the player typed. Turning the camera asks
/// for quick thumbnails until it stops.
/// </summary>
internal sealed class RobotSubmissionView : MonoBehaviour
{
	public event Action<string, string> OnUploadConfirmedEvent = delegate { };
	public event Action CameraTransformationUpdated = delegate { };
	public event Action CameraTransformationUpdateStopped = delegate { };

	internal string robotName;
	internal Texture2D thumbnail;
	internal uint earnings;
	internal uint fee;
	internal bool canAfford;

	public void Show(string name, Texture2D robotThumbnail, uint robotEarnings, uint uploadFee, bool affordable)
	{
		robotName = name;
		thumbnail = robotThumbnail;
		earnings = robotEarnings;
		fee = uploadFee;
		canAfford = affordable;
		gameObject.SetActive(true);
	}

	public void UpdateThumbnail(Texture2D robotThumbnail)
	{
		thumbnail = robotThumbnail;
	}

	/// <summary>
	/// The confirm button only works when the upload is affordable.
	/// </summary>
	public void OnConfirmClicked(string name, string description)
	{
		if (canAfford)
			OnUploadConfirmedEvent(name, description);
	}

	public void OnCameraMoved()
	{
		CameraTransformationUpdated();
	}

	public void OnCameraStopped()
	{
		CameraTransformationUpdateStopped();
	}
}
