/// <summary>
/// A HUD view that takes the HUD's style.
/// </summary>
internal interface IKillStatsListener
{
	void SetStyle(HudStyle style);
}
