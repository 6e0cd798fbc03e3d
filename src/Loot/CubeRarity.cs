namespace Loot
{
	/// <summary>
	/// Values run 0 to 4 in listed order, Common lowest.
	/// </summary>
	internal enum CubeRarity
	{
		Common,
		Uncommon,
		Rare,
		Epic,
		Legendary
	}
}
