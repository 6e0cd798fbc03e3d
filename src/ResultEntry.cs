/// <summary>
/// Plain struct of a text, a PingTarget, a count and a validity flag; a default instance has
/// IsValid false.
/// </summary>
internal struct ResultEntry
{
	public string Text;

	public PingTarget PingTarget;

	public int Count;

	public bool IsValid;
}
