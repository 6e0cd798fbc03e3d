/// <summary>
/// The clan event its subscribers hear under this name, with ClanMember[] and the member added.
/// </summary>
internal sealed class MembersRequest
{
}
