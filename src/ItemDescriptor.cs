/// <summary>
/// Describes an item a machine carries: its category and size, and whether the player activates it.
/// </summary>
internal abstract class ItemDescriptor
{
	public ItemCategory itemCategory;

	public ItemSize itemSize;

	protected ItemDescriptor(ItemCategory category, ItemSize size)
	{
		itemCategory = category;
		itemSize = size;
	}

	public abstract bool isActivable { get; }
}
