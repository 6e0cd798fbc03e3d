using Svelto.ECS;

    /// <summary>
    /// Node grouping a ship's body, health, weapon, shield, engine and launcher components.
    /// </summary>
    internal sealed class ShipDataNode : NodeWithID
    {
        public bpa    Body;
        public li     Health;
        public bcf    Weapon;
        public IFloatHolder    Owner;
        public IShieldOwner    Shield;
        public IFloatSettable    Engine;
        public dqc    LauncherData;
    }
