/// <summary>
/// Opens a party member's menu at a widget, with the items it offers.
/// </summary>
internal sealed class ShowPartyMenuMessage
{
	public readonly UIWidget anchor;
	public readonly string playerName;
	public readonly PartyPopupMenuItems items;

	public ShowPartyMenuMessage(UIWidget anchor, string playerName, PartyPopupMenuItems items)
	{
		this.anchor = anchor;
		this.playerName = playerName;
		this.items = items;
	}
}
