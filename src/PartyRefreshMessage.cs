/// <summary>
/// Tells the party panel's parts to show the party afresh.
/// </summary>
internal sealed class PartyRefreshMessage
{
}
