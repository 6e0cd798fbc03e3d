/// <summary>
/// Holds a single UniqueSlotIdentifier in its public SlotId field.
/// </summary>
internal sealed class SlotHolder
{
    public UniqueSlotIdentifier SlotId;
}
