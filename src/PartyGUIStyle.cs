/// <summary>
/// How the party panel sits on one screen: how far down from the top, and whether its slots take
/// clicks.
/// </summary>
internal sealed class PartyGUIStyle
{
	public GuiScreens context;
	public int top;
	public bool allowMouseInteraction;
}
