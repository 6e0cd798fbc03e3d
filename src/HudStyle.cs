/// <summary>
/// Styles of the HUD.
/// </summary>
internal enum HudStyle
{
	Full,
	Hidden,
	HideAll
}
