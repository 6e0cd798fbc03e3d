/// <summary>
/// The battle's settings: the detail the player's effects are shown at, 0 to 1.
/// </summary>
internal sealed class BattleSettings
{
	float effectsDetail = 1f;

	public float GetEffectsDetail()
	{
		return effectsDetail;
	}
}
