/// <summary>
/// An item was picked from a party member's menu.
/// </summary>
internal sealed class PartyMenuSelectedMessage
{
	public readonly PartyPopupMenuItems selectedItem;
	public readonly string playerName;

	public PartyMenuSelectedMessage(PartyPopupMenuItems selectedItem, string playerName)
	{
		this.selectedItem = selectedItem;
		this.playerName = playerName;
	}
}
