/// <summary>
/// Holds one on/off flag, which starts enabled when constructed.
/// </summary>
internal sealed class ToggleState
{
	public bool isEnabled = true;
}
