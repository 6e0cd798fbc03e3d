namespace Loot
{
	/// <summary>
	/// The categories of loot crates.
	/// </summary>
	internal enum CrateCategory
	{
	}
}
