/// <summary>
/// The kinds of match.
/// </summary>
internal enum GameModeType
{
	PraticeMode
}
