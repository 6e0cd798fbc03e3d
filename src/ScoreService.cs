/// <summary>
/// Scores kills for the shooter.
/// </summary>
internal interface ScoreService
{
	void AddKill(int shooterId);
}
