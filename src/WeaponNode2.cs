/*
 * Node grouping a weapon's entity group with several state components and its collision events.
 */
using Svelto.ECS;

internal sealed class WeaponNode2 : NodeWithID {
    public EntityGroup weapon;
    public MovementState movementState;
    public AmmoState ammoState;
    public ArmorState armorState;
    public ICollisionEvents collisionEvents;
    public PowerState powerState;
    public CooldownState cooldownState;
    public CombatState combat;
}
