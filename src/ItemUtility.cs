/// <summary>
/// Item ids and magazines. The item tables come with the weapons; until then nothing has an id.
/// </summary>
internal static class ItemUtility
{
	public static int aega(ItemDescriptor item)
	{
		throw new System.NotSupportedException();
	}

	public static void aegc(int itemId, out int magazine)
	{
		throw new System.NotSupportedException();
	}
}
