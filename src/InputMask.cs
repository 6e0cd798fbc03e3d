using System.Collections.Generic;

/// <summary>
/// Groups user input into categories that can be blocked: each category's inputs are told apart by
/// an index, and a blocked one stays blocked until allowed again. While the mask is off every
/// input is allowed.
/// </summary>
internal class InputMask : IUserInputMask
{
	internal enum UserInputCategory
	{
		WorldSwitchingInputAxis
	}

	readonly HashSet<KeyValuePair<UserInputCategory, int>> blocked = new HashSet<KeyValuePair<UserInputCategory, int>>();
	bool maskEnabled = true;

	public bool IsInputAllowed(UserInputCategory category, int index)
	{
		return !maskEnabled || !blocked.Contains(new KeyValuePair<UserInputCategory, int>(category, index));
	}

	public void AllowInput(UserInputCategory category, int index)
	{
		blocked.Remove(new KeyValuePair<UserInputCategory, int>(category, index));
	}

	public void BlockInput(UserInputCategory category, int index)
	{
		blocked.Add(new KeyValuePair<UserInputCategory, int>(category, index));
	}

	public void SetInputMaskEnabled(bool enabled)
	{
		maskEnabled = enabled;
	}
}
