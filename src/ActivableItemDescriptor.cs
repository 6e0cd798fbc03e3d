/// <summary>
/// Item descriptor that passes category and size to its base and always reports isActivable as
/// true.
/// </summary>
internal sealed class ActivableItemDescriptor : ItemDescriptor {

    public ActivableItemDescriptor(ItemCategory category, ItemSize size) : base(category, size) {
    }

    public override bool isActivable {
        get {
            return true;
        }
    }
}
