using System;

/// <summary>
/// The build tool in use, and the listeners of its changes.
/// </summary>
internal sealed class bgk
{
	internal enum bgm
	{
		Build,
		Paint
	}

	Action<bgm> onChanged = delegate { };
	bgm mode;

	/// <summary>
	/// The tool's number; 0 is building.
	/// </summary>
	public int wgf()
	{
		return (int)mode;
	}

	public void wfx(Action<bgm> listener)
	{
		onChanged += listener;
	}

	public void SetMode(bgm tool)
	{
		mode = tool;
		onChanged(tool);
	}
}
