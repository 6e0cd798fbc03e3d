/// <summary>
/// Holds one cube reward's count, rarity and name as plain mutable fields.
/// </summary>
internal struct CubeReward
{
	public string Name;
	public uint Count;
	public Loot.CubeRarity Rarity;

	public CubeReward(uint count, Loot.CubeRarity rarity, string name)
	{
		Count = count;
		Rarity = rarity;
		Name = name;
	}
}
