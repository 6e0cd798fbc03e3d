/// <summary>
/// Groups one player entity's combat, physics, audio and effect components under its ID.
/// </summary>
internal sealed class PlayerNode : Svelto.ECS.NodeWithID
{
	public CombatState Combat;

	public EntityGroup Group;

	public AmmoState Ammo;

	public AudioPlayer Audio;

	public IPrefabPairProvider Prefabs;

	public PhysicsBody Body;

	public EffectsPlayer Effects;

	public DamageReceiver Damage;

	public IPrefabNameProvider PrefabName;
}
