/// <summary>
/// The player's account as the web services hold it.
/// </summary>
internal sealed class AccountData
{
	public readonly string Name;

	public AccountData(string name)
	{
		Name = name;
	}
}
