/// <summary>
/// The platoon invite waiting for the player, as the party panel shows it.
/// </summary>
internal sealed class PartyStatusMessage
{
	public readonly string mode;
	public readonly ReadyStates.ReadyState state;
	public readonly int details;

	public PartyStatusMessage(string mode, ReadyStates.ReadyState state, int details)
	{
		this.mode = mode;
		this.state = state;
		this.details = details;
	}
}
