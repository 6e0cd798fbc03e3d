/// <summary>
/// The player's account as the web services hold it.
/// </summary>
internal sealed class bmw
{
	public readonly string Name;

	public bmw(string name)
	{
		Name = name;
	}
}
