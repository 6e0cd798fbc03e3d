/// <summary>
/// Values are numbered by position from 0; reordering them changes every number.
/// </summary>
internal enum ShortCutMode
{
	AllShortCuts,
	AllExceptEsc,
	OnlyEsc,
	OnlyGUINoSwitching,
	AnyKeyClear,
	NoKeyboardInputAllowed
}
