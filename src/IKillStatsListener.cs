/// <summary>
/// A part of the HUD's match stats, which follows the HUD's style.
/// </summary>
internal interface IKillStatsListener
{
	void SetStyle(HudStyle style);
}
