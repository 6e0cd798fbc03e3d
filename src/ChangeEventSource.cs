using System;

/// <summary>
/// Tells listeners the id of each robot that comes to be shown.
/// </summary>
internal interface ChangeEventSource
{
	void aiar(Action<uint> listener);

	void aias(Action<uint> listener);
}
