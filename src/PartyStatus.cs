/// <summary>
/// The state of the player's party.
/// </summary>
internal sealed class PartyStatus
{
}
