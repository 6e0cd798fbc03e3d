/// <summary>
/// What the clan tab shows: nothing, the player's own clan, or another clan by name.
/// </summary>
internal enum ClanViewMode
{
	NoClan,
	YourClan,
	AnotherClan
}
