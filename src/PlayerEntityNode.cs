    /// <summary>
    /// Groups one player entity's components under that entity's ID, as a Svelto node.
    /// </summary>
    internal sealed class PlayerEntityNode : Svelto.ECS.NodeWithID
    {
        public IFloatValueHolder Motion;
        public IOptionListProvider Stats;
        public IAudioSource Loadout;
        public EntityStateHolder State;
        public IAngleLimits Link;
        public ICounterEventSource Counter;
    }
