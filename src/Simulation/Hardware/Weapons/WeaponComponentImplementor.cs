using Svelto.ECS.Legacy;
using Svelto.IoC;
using Svelto.Observer.IntraNamespace;
using UnityEngine;

namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// The components of a weapon cube: its item and stats, its owner, the hard point shots can hit,
	/// the events of its shots and hits, and its aiming rail, which is on while the weapon is
	/// switched on. Shots on the hard point arrive through
	/// the impact register, matched by this object's instance id, which is also the weapon's entity
	/// id.
	/// </summary>
	internal sealed class WeaponComponentImplementor : MonoBehaviour, IDependencyInjectable, EntityGroup, HardPointHitData,
		IHardPointHitEvents, ITransformComponent, IHardpointDispatchersComponent, IWeaponInfoComponent, IItemCategorySource,
		AmmoState, IWeaponSpinStatsComponent, IOwnerInfoComponent, IDamageable, IPowerConsumptionComponent,
		IWeaponShellParticlesComponent, IRailActivationComponent, IRailDeactivationComponent, IRailWeaponComponent,
		IRangeLimit, IMuzzleComponent, IAimComponent, IWeaponSwitch
	{
		public ItemCategory category = ItemCategory.RailGun;
		public ItemSize size = ItemSize.Tiny;
		public float shotValue = 1f;
		public float power = 50f;
		public float range = 100f;
		public float health = 100f;
		public bool hitReady = true;
		public bool normalAligned;
		public bool alternateLayer;

		ItemDescriptor descriptor;
		int ownerId = -1;
		int machineId = -1;
		int hitCount;
		bool destroyed;
		Vector3 lastHitPoint;
		Dispatcher<HardPointHitData, int> hitDispatcher;
		Dispatcher<IDamageable, int> healthChanged;
		Dispatcher<IDamageable, int> destroyedDispatcher;
		Dispatcher<EntityGroup, int> railActivated;
		Dispatcher<EntityGroup, int> railDeactivated;
		readonly HardpointDispatcher damage = new HardpointDispatcher();
		readonly HardpointDispatcher impact = new HardpointDispatcher();
		readonly HardpointDispatcher effect = new HardpointDispatcher();
		readonly HardpointDispatcher sound = new HardpointDispatcher();

		[Inject]
		internal HardPointImpactRegister Impacts { private get; set; }

		void IDependencyInjectable.OnDependenciesInjected()
		{
			new Observer<HardPointHitInfo>(Impacts).AddAction(OnImpact);
		}

		/// <summary>
		/// The player and machine the weapon belongs to.
		/// </summary>
		public void SetOwner(int playerId, int machine)
		{
			ownerId = playerId;
			machineId = machine;
		}

		void OnImpact(ref HardPointHitInfo hit)
		{
			if (hit.instanceId != gameObject.GetInstanceID())
				return;
			lastHitPoint = hit.position;
			hitCount++;
			int id = gameObject.GetInstanceID();
			HitDispatcher().Dispatch(ref id);
		}

		Dispatcher<HardPointHitData, int> HitDispatcher()
		{
			return hitDispatcher ?? (hitDispatcher = new Dispatcher<HardPointHitData, int>(this));
		}

		public int GetHitCount() { return hitCount; }
		public int GetMissCount() { return 0; }
		public int GetScoreCount() { return hitReady ? hitCount : 0; }
		public bool IsHitReady() { return hitReady; }
		public bool IsMissReady() { return false; }
		public bool IsScoreReady() { return hitReady; }
		public int GetOwnerId() { return ownerId; }

		public Vector3 GetHitPoint() { return lastHitPoint; }
		public Dispatcher<HardPointHitData, int> GetHitDispatcher() { return HitDispatcher(); }
		public Transform T { get { return transform; } }

		public HardpointDispatcher GetDamageDispatcher() { return damage; }
		public HardpointDispatcher GetImpactDispatcher() { return impact; }
		public HardpointDispatcher GetEffectDispatcher() { return effect; }
		public HardpointDispatcher GetSoundDispatcher() { return sound; }

		public float GetShotValue() { return shotValue; }
		public ItemCategory GetItemCategory() { return category; }

		/// <summary>
		/// Made from the category and size the first time it is asked for.
		/// </summary>
		public ItemDescriptor itemDescriptor
		{
			get { return descriptor ?? (descriptor = new ActivableItemDescriptor(category, size)); }
		}

		public float spinUpTime { get; set; }
		public float spinDownTime { get; set; }
		public float spinInitialCooldown { get; set; }

		public bool hasOwner() { return ownerId >= 0; }
		public int getOwner() { return ownerId; }

		public bool IsDestroyed() { return destroyed; }
		public void SetDestroyed(bool value) { destroyed = value; }
		public float GetHealth() { return health; }
		public void SetHealth(float value) { health = value; }
		public Dispatcher<IDamageable, int> HealthChangedDispatcher() { return healthChanged ?? (healthChanged = new Dispatcher<IDamageable, int>(this)); }

		/// <summary>
		/// Raised with the weapon's entity id each time it fires.
		/// </summary>
		public Dispatcher<IDamageable, int> DestroyedDispatcher() { return destroyedDispatcher ?? (destroyedDispatcher = new Dispatcher<IDamageable, int>(this)); }

		public float powerConsumption { get { return power; } }

		Dispatcher<EntityGroup, int> IRailActivationComponent.GetObservable() { return railActivated ?? (railActivated = new Dispatcher<EntityGroup, int>(this)); }
		Dispatcher<EntityGroup, int> IRailDeactivationComponent.GetObservable() { return railDeactivated ?? (railDeactivated = new Dispatcher<EntityGroup, int>(this)); }
		public int GetMachineId() { return machineId; }
		public bool IsNormalAligned() { return normalAligned; }
		public bool UsesAlternateLayer() { return alternateLayer; }

		public float maxRange { get { return range; } set { range = value; } }

		/// <summary>
		/// The weapon fires from its muzzle child, or from itself without one.
		/// </summary>
		public Transform[] GetMuzzles()
		{
			foreach (Transform child in GetComponentsInChildren<Transform>())
				if (child.gameObject.name == "Muzzle")
					return new[] { child };
			return new[] { transform };
		}

		public int GetActiveMuzzleIndex() { return 0; }

		/// <summary>
		/// Switching the weapon on or off turns its aiming rail on or off.
		/// </summary>
		public void SetActive(bool active)
		{
			int id = gameObject.GetInstanceID();
			if (active)
				((IRailActivationComponent)this).GetObservable().Dispatch(ref id);
			else
				((IRailDeactivationComponent)this).GetObservable().Dispatch(ref id);
		}

		/// <summary>
		/// Aimed straight ahead as far as it reaches.
		/// </summary>
		public TargetingData GetTargetingData()
		{
			return new TargetingData { aimPoint = transform.position + transform.forward * range };
		}
	}
}
