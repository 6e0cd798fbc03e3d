/// <summary>
/// A clan.
/// </summary>
internal sealed class ClanInfo
{
}
