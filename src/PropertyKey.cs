/// <summary>
/// A line of the chat: its text, with where it comes from; each kind of line says how it shows.
/// </summary>
internal abstract class PropertyKey
{
	readonly string text;
	readonly string source;

	protected PropertyKey(string text, string source)
	{
		this.text = text;
		this.source = source;
	}

	public abstract bool __nb2e31f55c8c9050693caed30();

	public abstract bool __nfe8d7039a5eacc10ebf4fa0d();

	public string GetText()
	{
		return text;
	}
}
