/// <summary>
/// A clan member's rank.
/// </summary>
internal enum ClanRole
{
	Member,
	Officer,
	Leader
}
