/// <summary>
/// A platoon invite waiting for the player: who leads the platoon.
/// </summary>
internal sealed class PartyStatus
{
	public readonly string leaderName;

	public PartyStatus(string leaderName)
	{
		this.leaderName = leaderName;
	}
}
