using System;

/// <summary>
/// Tells its listeners when a modal dialog should close.
/// </summary>
internal interface IModalEventSource
{
	void AddListener(Action listener);

	void RemoveListener(Action listener);
}
