/// <summary>
/// Four player stats from the web services.
/// </summary>
internal sealed class PlayerStatsData
{
	public readonly int StatA;
	public readonly int StatB;
	public readonly int StatC;
	public readonly int StatD;

	public PlayerStatsData(int statA, int statB, int statC, int statD)
	{
		StatA = statA;
		StatB = statB;
		StatC = statC;
		StatD = statD;
	}
}
