/// <summary>
/// A platoon invite waiting for the player: who leads the platoon, the platoon (mode), the
/// player's state in it and how many are in it (details).
/// </summary>
internal sealed class PartyStatus
{
	public readonly string leaderName;
	public readonly string mode;
	public readonly ReadyStates.ReadyState state = ReadyStates.ReadyState.Invited;
	public readonly int details;

	public PartyStatus(string leaderName, string mode, int details)
	{
		this.leaderName = leaderName;
		this.mode = mode;
		this.details = details;
	}
}
