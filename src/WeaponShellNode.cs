/// <summary>
/// Entity node grouping a weapon shell's particle component, its source group and damageable.
/// </summary>
internal sealed class WeaponShellNode : Svelto.ECS.NodeWithID
{
    public Simulation.Hardware.Weapons.IWeaponShellParticlesComponent shellParticles;

    public EntityGroup shellSource;

    public IDamageable damageable;
}
