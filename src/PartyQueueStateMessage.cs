/// <summary>
/// Whether the party, and the player, are queued for a battle.
/// </summary>
internal sealed class PartyQueueStateMessage
{
	public readonly bool partyQueued;
	public readonly bool playerQueued;

	public PartyQueueStateMessage(bool partyQueued, bool playerQueued)
	{
		this.partyQueued = partyQueued;
		this.playerQueued = playerQueued;
	}
}
