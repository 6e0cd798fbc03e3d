/// <summary>
/// A by-ref argument: holds the item that stands for the caller's variable, so its clones reach the
/// same item and MethodInvoker.Run copies that item's final value back to the caller. Kind 0 is no
/// value kind, so no CopyFrom converts from a holder.
/// </summary>
internal sealed class ArgumentHolder : StackItem
{
	private readonly StackItem item;

	public ArgumentHolder(StackItem item)
	{
		this.item = item;
	}

	public StackItem GetItem()
	{
		return item;
	}

	public override int TypeId
	{
		get
		{
			return 0;
		}
	}

	public override StackItem Clone()
	{
		ArgumentHolder copy = new ArgumentHolder(item);
		copy.SetKey(GetKey());
		return copy;
	}
}
