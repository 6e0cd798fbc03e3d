/// <summary>
/// Whether the tab bar shows its back and close buttons.
/// </summary>
internal sealed class TabNavigationOptions
{
	public readonly bool showBack;
	public readonly bool showClose;

	public TabNavigationOptions(bool showBack, bool showClose)
	{
		this.showBack = showBack;
		this.showClose = showClose;
	}
}
