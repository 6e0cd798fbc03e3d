/// <summary>
/// Which tab bar to change, and the tab to select on it.
/// </summary>
internal sealed class ChangeTabTypeData
{
	public readonly int tabBar;
	public readonly ClanSectionType sectionType;

	public ChangeTabTypeData(int tabBar, ClanSectionType sectionType)
	{
		this.tabBar = tabBar;
		this.sectionType = sectionType;
	}
}
