namespace Simulation.Hardware.Movement.Hover
{
    using Svelto.ECS;

    /// <summary>
    /// A hover blade part: the part's physics node.
    /// </summary>
    class HoverBladeEntityDescriptor : EntityDescriptor
    {
        static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<PhysicsNode>() };

        public HoverBladeEntityDescriptor(object[] implementors) : base(_nodesToBuild, implementors)
        {
        }
    }
}
