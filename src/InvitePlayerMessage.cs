/// <summary>
/// Asks to invite the named player into the party.
/// </summary>
internal sealed class InvitePlayerMessage
{
	readonly string playerName;

	public InvitePlayerMessage(string playerName)
	{
		this.playerName = playerName;
	}

	public string GetPlayerName()
	{
		return playerName;
	}
}
