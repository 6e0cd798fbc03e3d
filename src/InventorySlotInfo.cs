/// <summary>
/// Data record pairing a slot's id and name with its unique identifier.
/// </summary>
internal sealed class InventorySlotInfo {
    public uint Id;
    public string Name;
    public UniqueSlotIdentifier SlotIdentifier;
}
