using System;

/// <summary>
/// The player's language settings; its chat filter switch tells each listener when it is turned
/// on or off.
/// </summary>
internal sealed class LocalizationSettings
{
	Action<bool> onFilterToggled = delegate { };

	public void AddFilterToggleListener(Action<bool> listener)
	{
		onFilterToggled += listener;
	}

	public void RemoveFilterToggleListener(Action<bool> listener)
	{
		onFilterToggled -= listener;
	}

	public void SetFilterActive(bool active)
	{
		onFilterToggled(active);
	}
}
