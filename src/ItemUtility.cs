/// <summary>
/// Item ids and magazines. An item's id is its category times 100 plus its size, the key of its
/// row in the weapon table.
/// </summary>
internal static class ItemUtility
{
	public static int GetItemKey(ItemDescriptor item)
	{
		return (int)item.itemCategory * 100 + (int)item.itemSize;
	}

	/// <summary>
	/// Splits an item key back into its category and size.
	/// </summary>
	public static void DecodeItemTypeId(int itemTypeId, out int category, out int size)
	{
		category = itemTypeId / 100;
		size = itemTypeId % 100;
	}

	/// <summary>
	/// The magazine of the item's row in the weapon table the lobby sent; throws when the table
	/// has no such row.
	/// </summary>
	public static void GetMagazineSize(int itemId, out int magazine)
	{
		magazine = (int)PhotonSessionState.WeaponStats[itemId].magSize;
	}
}
