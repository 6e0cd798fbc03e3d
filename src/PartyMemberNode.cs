/*
 * Entity node that pairs an ID with one party member component.
 */
using Svelto.ECS;

internal sealed class PartyMemberNode : NodeWithID
{
	public PartyMemberComponent member;
}
