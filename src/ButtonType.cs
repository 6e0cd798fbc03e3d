/// <summary>
/// What a panel button does.
/// </summary>
internal enum ButtonType
{
	ShowAPanel
}
