/// <summary>
/// The component that makes an entity a member of the player's party.
/// </summary>
internal interface PartyMemberComponent
{
}
