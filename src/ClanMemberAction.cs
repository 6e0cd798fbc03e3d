/// <summary>
/// What a clan's leader or officer can do to a member.
/// </summary>
internal enum ClanMemberAction
{
	Promote,
	Demote,
	Remove
}
