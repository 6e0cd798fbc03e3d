/// <summary>
/// The party view class a party view relation makes.
/// </summary>
internal sealed class PartyRelationTarget : PartyRelationSource
{
}
