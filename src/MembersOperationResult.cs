/// <summary>
/// An action done to a clan member: who, and what.
/// </summary>
internal sealed class MembersOperationResult
{
	public readonly string PlayerName;
	public readonly ClanMemberAction Action;

	public MembersOperationResult(string playerName, ClanMemberAction action)
	{
		PlayerName = playerName;
		Action = action;
	}
}
