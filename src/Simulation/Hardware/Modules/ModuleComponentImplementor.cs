using Svelto.ECS.Legacy;
using UnityEngine;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// The components of a module cube: besides those all hardware has, its collisions, the power
	/// a use takes, the ship's shield and engine scale it holds, and the state of the pulse it
	/// sends.
	/// </summary>
	internal sealed class ModuleComponentImplementor : HardwareComponentImplementor, MovementState, ArmorState, ICollisionEvents,
		CooldownState, IPowerConsumptionComponent, IShipBody, IShipHealth, IShipWeapon, IFloatHolder, IShieldOwner, IFloatSettable, IShipLauncherData, IBulletData, IBulletEffect
	{
		public float power = 20f;
		public float scale = 1f;

		readonly ShieldEntity shield = new ShieldEntity();
		bool shieldActive;
		float floatValue;
		Dispatcher<ICollisionEvents, Collision> collisionEnter, collisionExit;
		Dispatcher<ICollisionEvents, Collider> triggerEnter, triggerExit;

		public Dispatcher<ICollisionEvents, Collision> GetCollisionEnterDispatcher() { return Lazy(ref collisionEnter, (ICollisionEvents)this); }
		public Dispatcher<ICollisionEvents, Collision> GetCollisionExitDispatcher() { return Lazy(ref collisionExit, (ICollisionEvents)this); }
		public Dispatcher<ICollisionEvents, Collider> GetTriggerEnterDispatcher() { return Lazy(ref triggerEnter, (ICollisionEvents)this); }
		public Dispatcher<ICollisionEvents, Collider> GetTriggerExitDispatcher() { return Lazy(ref triggerExit, (ICollisionEvents)this); }

		public float powerConsumption { get { return power; } }

		public float GetFloatValue() { return floatValue; }
		public void SetFloatValue(float value) { floatValue = value; }
		public ShieldEntity GetShieldEntity() { return shield; }
		public bool IsShieldActive() { return shieldActive; }
		public void SetShieldActive(bool value) { shieldActive = value; }
		public float GetScale() { return scale; }
		public void SetScale(float value) { scale = value; }
	}
}
