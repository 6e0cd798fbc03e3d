/// <summary>
/// Item descriptor whose isActivable is always false; category and size go straight to the base
/// constructor.
/// </summary>
internal sealed class NonActivatableItemDescriptor : ItemDescriptor {
    public NonActivatableItemDescriptor(ItemCategory category, ItemSize size) : base(category, size) {
    }
    public override bool isActivable {
        get {
            return false;
        }
    }
}
