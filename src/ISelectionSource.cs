using System;

/// <summary>
/// Tells listeners the index of what is selected whenever it changes.
/// </summary>
internal interface ISelectionSource
{
	void AddSelectionListener(Action<uint> listener);

	void RemoveSelectionListener(Action<uint> listener);
}
