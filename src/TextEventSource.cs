using System;

/// <summary>
/// The garage: the robots in its slots, the one selected and the player's upload in progress.
/// </summary>
internal interface TextEventSource
{
	uint GetActiveUploadId();

	string GetRobotName();

	uint GetRobotId();

	void RefreshGarage(Action onRefreshed);

	void ResetSelection();

	void UpdateDisplay();

	void Lock();

	void RemoveRobot(uint robotId);
}
