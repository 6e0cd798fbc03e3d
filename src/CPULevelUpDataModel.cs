/// <summary>
/// A level-up: the level reached and the level before it.
/// </summary>
internal struct CPULevelUpDataModel
{
	public readonly uint level;
	public readonly uint previousLevel;

	public CPULevelUpDataModel(uint level, uint previousLevel)
	{
		this.level = level;
		this.previousLevel = previousLevel;
	}
}
