/// <summary>
/// A cube type's rarity and its loot settings.
/// </summary>
internal sealed class CubeRarityData
{
	public readonly string name;
	public readonly Loot.CubeRarity rarity;
	public readonly uint localMin;
	public readonly uint localMax;
	public readonly int forgeCost;
	public readonly bool sndLineVCrossing;
	public readonly bool colliding;
	public readonly bool inCrate;

	/// <summary>
	/// Every value is stored as given, with no range check. Keeping localMin at or below localMax
	/// is up to the caller.
	/// </summary>
	public CubeRarityData(string name, Loot.CubeRarity rarity, uint localMin, uint localMax, int forgeCost, bool sndLineVCrossing, bool colliding, bool inCrate)
	{
		this.name = name;
		this.rarity = rarity;
		this.localMin = localMin;
		this.localMax = localMax;
		this.forgeCost = forgeCost;
		this.sndLineVCrossing = sndLineVCrossing;
		this.colliding = colliding;
		this.inCrate = inCrate;
	}
}
