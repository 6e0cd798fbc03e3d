/// <summary>
/// Whether a clan member has joined, or is invited and yet to answer.
/// </summary>
internal enum MembershipState
{
	Accepted,
	Pending
}
