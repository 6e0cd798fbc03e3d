using System;

/// <summary>
/// The build tool in use, and the listeners of its changes.
/// </summary>
internal sealed class BuildModeSelection
{
	internal enum BuildMode
	{
		Build,
		Paint
	}

	Action<BuildMode> onChanged = delegate { };
	BuildMode mode;

	/// <summary>
	/// The tool's number; 0 is building.
	/// </summary>
	public int GetModeIndex()
	{
		return (int)mode;
	}

	public void AddModeListener(Action<BuildMode> listener)
	{
		onChanged += listener;
	}

	public void SetMode(BuildMode tool)
	{
		mode = tool;
		onChanged(tool);
	}
}
