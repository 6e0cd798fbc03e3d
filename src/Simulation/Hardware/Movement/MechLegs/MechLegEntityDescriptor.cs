namespace Simulation.Hardware.Movement.MechLegs
{
    using Svelto.ECS;

    /// <summary>
    /// A mech leg part: the part's physics node.
    /// </summary>
    class MechLegEntityDescriptor : EntityDescriptor
    {
        static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<PhysicsNode>() };

        public MechLegEntityDescriptor(object[] implementors) : base(_nodesToBuild, implementors)
        {
        }
    }
}
