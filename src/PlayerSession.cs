/// <summary>
/// What a GUI screen reports when it is shown.
/// </summary>
internal enum PlayerSession
{
	None,
	Shown,
	Default
}
