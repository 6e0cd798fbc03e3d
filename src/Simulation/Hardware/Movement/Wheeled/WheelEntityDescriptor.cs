namespace Simulation.Hardware.Movement.Wheeled
{
    using Svelto.ECS;

    /// <summary>
    /// A wheel part: the wheel physics node and the part's physics node.
    /// </summary>
    class WheelEntityDescriptor : EntityDescriptor
    {
        static readonly INodeBuilder[] _nodesToBuild = { new NodeBuilder<VehicleWheelNode>(), new NodeBuilder<PhysicsNode>() };

        public WheelEntityDescriptor(object[] implementors) : base(_nodesToBuild, implementors)
        {
        }
    }
}
