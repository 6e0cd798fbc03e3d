/// <summary>
/// Reports the ItemCategory of an implementer.
/// </summary>
internal interface IItemCategorySource
{
    ItemCategory GetItemCategory();
}
