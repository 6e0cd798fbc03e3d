/// <summary>
/// Tells the clan sections to forget what they showed, with the clan to show next if any.
/// </summary>
internal sealed class ClanResetMessage
{
	public readonly ClanInfo clan;

	public ClanResetMessage(ClanInfo clan)
	{
		this.clan = clan;
	}
}
