/// <summary>
/// An action a player took, as two numbers.
/// </summary>
internal sealed class PlayerAction
{
	readonly int first;
	readonly int second;

	public PlayerAction(int first, int second)
	{
		this.first = first;
		this.second = second;
	}

	public int GetFirst()
	{
		return first;
	}

	public int GetSecond()
	{
		return second;
	}
}
