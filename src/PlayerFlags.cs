/// <summary>
/// The player's three flags as the lobby holds them.
/// </summary>
internal struct PlayerFlags
{
	public readonly bool First;
	public readonly bool Second;
	public readonly bool Third;

	public PlayerFlags(bool first, bool second, bool third)
	{
		First = first;
		Second = second;
		Third = third;
	}
}
