/// <summary>
/// The match state: the game id and three values.
/// </summary>
internal sealed class MatchState
{
	public readonly uint GameId;
	public readonly uint First;
	public readonly bool Second;
	public readonly uint Third;

	public MatchState(uint gameId, uint first, bool second, uint third)
	{
		GameId = gameId;
		First = first;
		Second = second;
		Third = third;
	}
}
