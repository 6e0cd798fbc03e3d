/// <summary>
/// A cube type's rarity and its loot settings.
/// </summary>
internal sealed class CubeRarityData
{
	public readonly string Name;
	public readonly Loot.CubeRarity Rarity;
	public readonly uint LocalMin;
	public readonly uint LocalMax;
	public readonly int ForgeCost;
	public readonly bool SndLineVCrossing;
	public readonly bool Colliding;
	public readonly bool InCrate;

	public CubeRarityData(string name, Loot.CubeRarity rarity, uint localMin, uint localMax, int forgeCost, bool sndLineVCrossing, bool colliding, bool inCrate)
	{
		Name = name;
		Rarity = rarity;
		LocalMin = localMin;
		LocalMax = localMax;
		ForgeCost = forgeCost;
		SndLineVCrossing = sndLineVCrossing;
		Colliding = colliding;
		InCrate = inCrate;
	}
}
