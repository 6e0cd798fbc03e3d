/// <summary>
/// Plain value type, so copies do not share state.
/// </summary>
internal struct CubeReward
{
	public string Name;
	public uint Id;
	public Loot.CubeRarity Rarity;

	public CubeReward(uint count, Loot.CubeRarity rarity, string name)
	{
		Id = count;
		Rarity = rarity;
		Name = name;
	}
}
