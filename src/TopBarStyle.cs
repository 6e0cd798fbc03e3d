/// <summary>
/// Styles of the top bar.
/// </summary>
internal enum TopBarStyle
{
	Default,
	OffScreen,
	FullScreenInterface
}
