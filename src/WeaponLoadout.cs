using System.Collections.Generic;

/// <summary>
/// The kinds of weapon a robot carries.
/// </summary>
internal sealed class WeaponLoadout
{
	readonly List<ItemCategory> categories;

	public WeaponLoadout(List<ItemCategory> categories)
	{
		this.categories = categories;
	}

	public List<ItemCategory> GetItemCategories()
	{
		return categories;
	}
}
