/*
 * Node carrying fourteen public fields of combat-related state and interfaces; nothing in this
 * class assigns them, so each starts at its type's default value.
 */
using Svelto.ECS;

sealed class CombatNode : NodeWithID
{
    public MovementState Movement;
    public HealthState Health;
    public TeamState Team;
    public EntityGroup Group;
    public WeaponState Weapon;
    public IMultiValueHolder Values;
    public ArmorState Armor;
    public PowerState Power;
    public AmmoState Ammo;
    public IDamageable Damageable;
    public CombatState Combat;
    public CooldownState Cooldown;
    public IFloatAccessor FloatAccessor;
    public IWeaponEnabledState WeaponEnabled;

    public CombatNode()
    {
    }
}
