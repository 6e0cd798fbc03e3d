/// <summary>
/// Anchor styles of the HUD.
/// </summary>
internal enum HudStyle
{
	None,
	Auto
}
