using System;

/// <summary>
/// Tells listeners the id of each robot that comes to be shown.
/// </summary>
internal interface ChangeEventSource
{
	void AddRobotShownListener(Action<uint> listener);

	void RemoveRobotShownListener(Action<uint> listener);
}
