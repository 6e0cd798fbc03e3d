/// <summary>
/// The clan event its subscribers hear under this name, with the clan's ClanInfo after a change.
/// </summary>
internal sealed class ClanInfoRequest2
{
}
