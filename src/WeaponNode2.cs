using Svelto.ECS;

/// <summary>
/// Groups a weapon's state components into one node for the engines that accept it.
/// </summary>
internal sealed class WeaponNode2 : NodeWithID {
    public EntityGroup weapon;
    public MovementState health;
    public AmmoState aim;
    public ArmorState ammo;
    public ICollisionEvents heat;
    public PowerState reload;
    public CooldownState target;
    public CombatState combat;
}
