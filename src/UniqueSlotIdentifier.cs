/// <summary>
/// Names one garage slot; its text is the slot's number.
/// </summary>
internal struct UniqueSlotIdentifier
{
	public readonly uint slot;

	public UniqueSlotIdentifier(uint slot)
	{
		this.slot = slot;
	}

	public override string ToString()
	{
		return slot.ToString();
	}
}
