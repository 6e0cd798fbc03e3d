namespace Simulation.Hardware.Movement.InsectLegs
{
    using Svelto.ECS;

    /// <summary>
    /// A insect leg part: the part's physics node.
    /// </summary>
    class InsectLegEntityDescriptor : EntityDescriptor
    {
        static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<PhysicsNode>() };

        public InsectLegEntityDescriptor(object[] implementors) : base(_nodesToBuild, implementors)
        {
        }
    }
}
