/// <summary>
/// What became of a screen asked to hide.
/// </summary>
internal enum ScreenHideResult
{
	Hidden
}
