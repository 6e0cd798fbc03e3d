/// <summary>
/// A party slot was clicked: which (-1 for the player's own), whose (empty for a free slot), and
/// the widget to anchor a menu to.
/// </summary>
internal sealed class PartySlotClickedMessage
{
	public readonly int slotIndex;
	public readonly string playerName;
	public readonly UIWidget widget;

	public PartySlotClickedMessage(int slotIndex, string playerName, UIWidget widget)
	{
		this.slotIndex = slotIndex;
		this.playerName = playerName;
		this.widget = widget;
	}
}
