/// <summary>
/// Registers one view relation, from the party relation source to its target.
/// </summary>
internal sealed class PartyRelations : ViewRelations
{
	public PartyRelations()
	{
		AddRelation<PartyRelationSource, PartyRelationTarget>();
	}
}
