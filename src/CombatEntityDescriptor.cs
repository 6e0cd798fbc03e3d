/*
 * Describes entities built from movement, weapon, team and sensor nodes; the static constructor
 * builds the shared builder array once, and each instance adds its own implementors.
 */
using Svelto.ECS;

sealed class CombatEntityDescriptor : EntityDescriptor
{
    static readonly INodeBuilder[] _nodesToBuild;

    public CombatEntityDescriptor(object[] implementors) : base(_nodesToBuild, implementors)
    {
    }

    static CombatEntityDescriptor()
    {
        _nodesToBuild = new INodeBuilder[]
        {
            new NodeBuilder<MovementNode>(),
            new NodeBuilder<WeaponNode>(),
            new NodeBuilder<TeamNode>(),
            new NodeBuilder<SensorNode>()
        };
    }
}
