/// <summary>
/// The tabs of the clan screen.
/// </summary>
internal enum ClanSectionType
{
	YourClan,
	CreateClan
}
