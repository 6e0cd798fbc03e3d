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

	void sgl(Action listener);

	void sgm(Action listener);

	void sgf(Action<string> listener);

	void sgg(Action<string> listener);

	void sgq(Action listener);

	void sgr(Action listener);

	void sgs(Action listener);

	void sgt(Action listener);
}
