/// <summary>
/// A member of a clan.
/// </summary>
internal sealed class ClanMember
{
}
