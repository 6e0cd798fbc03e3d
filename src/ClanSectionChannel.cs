/// <summary>
/// Marks the object that messages from the clan sections are sent to.
/// </summary>
internal interface ClanSectionChannel
{
}
