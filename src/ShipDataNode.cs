/*
 * Entity node grouping one ship's body, health, weapon, owner, shield, engine and launcher-data
 * components.
 */
using Svelto.ECS;

    internal sealed class ShipDataNode : NodeWithID
    {
        public IShipBody    Body;
        public IShipHealth     Health;
        public IShipWeapon    Weapon;
        public IFloatHolder    Owner;
        public IShieldOwner    Shield;
        public IFloatSettable    Engine;
        public IShipLauncherData    LauncherData;
    }
