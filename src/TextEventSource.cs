using System;

/// <summary>
/// The garage: the robots in its slots, the one selected and the player's upload in progress. Its
/// listeners hear when the garage has loaded, the name of each robot it shows, and when cube
/// counts stop and start counting while a sale locks the garage.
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

	void AddGarageLoadedListener(Action listener);

	void RemoveGarageLoadedListener(Action listener);

	void AddRobotNameShownListener(Action<string> listener);

	void RemoveRobotNameShownListener(Action<string> listener);

	void AddCountingStoppedListener(Action listener);

	void RemoveCountingStoppedListener(Action listener);

	void AddCountingStartedListener(Action listener);

	void RemoveCountingStartedListener(Action listener);
}
