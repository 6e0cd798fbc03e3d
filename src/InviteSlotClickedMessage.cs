/// <summary>
/// A free party slot was clicked: opens the invite prompt at its widget.
/// </summary>
internal sealed class InviteSlotClickedMessage
{
	public readonly UIWidget widget;

	public InviteSlotClickedMessage(UIWidget widget)
	{
		this.widget = widget;
	}
}
