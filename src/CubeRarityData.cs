/// <summary>
/// A cube type's rarity and its loot settings.
/// </summary>
internal sealed class CubeRarityData
{
	public readonly string Id;
	public readonly Loot.CubeRarity Rarity;
	public readonly uint LocalMin;
	public readonly uint LocalMax;
	public readonly int Index;
	public readonly bool SndLineVCrossing;
	public readonly bool Colliding;
	public readonly bool InActive;

	public CubeRarityData(string id, Loot.CubeRarity rarity, uint localMin, uint localMax, int index, bool sndLineVCrossing, bool colliding, bool inActive)
	{
		Id = id;
		Rarity = rarity;
		LocalMin = localMin;
		LocalMax = localMax;
		Index = index;
		SndLineVCrossing = sndLineVCrossing;
		Colliding = colliding;
		InActive = inActive;
	}
}
