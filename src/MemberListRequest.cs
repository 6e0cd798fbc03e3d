/// <summary>
/// The clan event its subscribers hear under this name, with ClanMember[] and the member changed.
/// </summary>
internal sealed class MemberListRequest
{
}
