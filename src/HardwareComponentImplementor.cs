using Loot;
using Svelto.ECS.Legacy;
using UnityEngine;

/// <summary>
/// The components a module and a whole machine share: their owner and item, their uses, power and
/// powering animation, their health, and the events of their use and objectives. They are powered
/// from the start.
/// </summary>
internal abstract class HardwareComponentImplementor : MonoBehaviour, EntityGroup, AmmoState, CombatState, PowerState, IOwnerInfoComponent, IDamageable
{
	public ItemCategory category = ItemCategory.NotAWeapon;
	public float health = 100f;
	public string animationName = "Power";

	ItemDescriptor descriptor;
	/// <summary>
	/// -1 means no owner. hasOwner tests for &gt;= 0, so any negative id counts as unowned.
	/// </summary>
	int ownerId = -1;
	int uses;
	/// <summary>
	/// IsHitReady and IsScoreReady follow this flag.
	/// </summary>
	bool powered = true;
	bool destroyed;
	/// <summary>
	/// Each dispatcher is created only when first asked for.
	/// </summary>
	Dispatcher<PowerState, int> powerOnStarted, powerOnEnded, powerOffStarted, powerOffEnded;
	Dispatcher<CombatState, ObjectiveEventData> captureStarted, captureStopped, captureCompleted, contested, reset, activated, deactivated, damaged, objectiveDestroyed;
	Dispatcher<IDamageable, int> healthChanged, destroyedDispatcher;

	/// <summary>
	/// The player it belongs to.
	/// </summary>
	public void SetOwner(int playerId)
	{
		ownerId = playerId;
	}

	/// <summary>
	/// The dispatcher is created once with this sender and stored through the ref; later calls
	/// return that same one.
	/// </summary>
	protected static Dispatcher<S, T> Lazy<S, T>(ref Dispatcher<S, T> dispatcher, S sender)
	{
		return dispatcher ?? (dispatcher = new Dispatcher<S, T>(sender));
	}

	public int GetHitCount() { return uses; }
	/// <summary>
	/// Misses are never counted: the count is always 0 and never ready.
	/// </summary>
	public int GetMissCount() { return 0; }
	public int GetScoreCount() { return uses; }
	public bool IsHitReady() { return powered; }
	public bool IsMissReady() { return false; }
	public bool IsScoreReady() { return powered; }
	public int GetOwnerId() { return ownerId; }

	/// <summary>
	/// Made the first time it is asked for; hardware is activated by the player unless said
	/// otherwise.
	/// </summary>
	public ItemDescriptor itemDescriptor
	{
		get { return descriptor ?? (descriptor = CreateDescriptor()); }
	}

	/// <summary>
	/// Override this to describe other hardware. It runs on first access to itemDescriptor, and
	/// again only if it returned null.
	/// </summary>
	protected virtual ItemDescriptor CreateDescriptor()
	{
		return new ActivableItemDescriptor(category, ItemSize.NotAWeapon);
	}

	public bool GetIsPowered() { return powered; }
	public void SetIsPowered(bool value) { powered = value; }
	/// <summary>
	/// GetComponent runs on every call and returns null when no Animation is attached.
	/// </summary>
	public Animation GetAnimation() { return GetComponent<Animation>(); }
	public string GetAnimationName() { return animationName; }
	public Dispatcher<PowerState, int> GetPowerOnStarted() { return Lazy(ref powerOnStarted, (PowerState)this); }
	public Dispatcher<PowerState, int> GetPowerOnEnded() { return Lazy(ref powerOnEnded, (PowerState)this); }
	public Dispatcher<PowerState, int> GetPowerOffStarted() { return Lazy(ref powerOffStarted, (PowerState)this); }
	public Dispatcher<PowerState, int> GetPowerOffEnded() { return Lazy(ref powerOffEnded, (PowerState)this); }

	public Dispatcher<CombatState, ObjectiveEventData> GetCaptureStarted() { return Lazy(ref captureStarted, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetCaptureStopped() { return Lazy(ref captureStopped, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetCaptureCompleted() { return Lazy(ref captureCompleted, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveContested() { return Lazy(ref contested, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveReset() { return Lazy(ref reset, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveActivated() { return Lazy(ref activated, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDeactivated() { return Lazy(ref deactivated, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDamaged() { return Lazy(ref damaged, (CombatState)this); }
	public Dispatcher<CombatState, ObjectiveEventData> GetObjectiveDestroyed() { return Lazy(ref objectiveDestroyed, (CombatState)this); }

	public bool hasOwner() { return ownerId >= 0; }
	public int getOwner() { return ownerId; }

	public bool IsDestroyed() { return destroyed; }
	/// <summary>
	/// Setting destroyed or health raises no dispatcher; callers must raise DestroyedDispatcher or
	/// HealthChangedDispatcher themselves.
	/// </summary>
	public void SetDestroyed(bool value) { destroyed = value; }
	public float GetHealth() { return health; }
	public void SetHealth(float value) { health = value; }
	public Dispatcher<IDamageable, int> HealthChangedDispatcher() { return Lazy(ref healthChanged, (IDamageable)this); }

	/// <summary>
	/// Raised with the entity id each time it is used.
	/// </summary>
	public Dispatcher<IDamageable, int> DestroyedDispatcher() { return Lazy(ref destroyedDispatcher, (IDamageable)this); }
}
