/// <summary>
/// Styles of the HUD.
/// </summary>
internal enum HudStyle
{
	None,
	Auto,
	Full,
	Hidden,
	HideAll
}
