/*
 * Applies an ItemFilter and reports through IsFiltered whether the item is filtered out.
 */
using Svelto.ECS.Legacy;

internal interface IFilterable
{
    bool IsFiltered();
    void ApplyFilter(ItemFilter filter);
}
