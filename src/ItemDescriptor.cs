/// <summary>
/// Describes an item a machine carries.
/// </summary>
internal class ItemDescriptor
{
	public ItemCategory itemCategory;
}
