/// <summary>
/// The kind of party view a party view relation starts from.
/// </summary>
internal interface PartyRelationSource
{
}
