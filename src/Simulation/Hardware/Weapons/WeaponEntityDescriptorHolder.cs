using Svelto.ECS;
using UnityEngine;

namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// Builds the weapon's descriptor from the MonoBehaviours on its object and a fresh lock-on
	/// state.
	/// </summary>
	internal sealed class WeaponEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
	{
		public EntityDescriptor BuildDescriptorType(params object[] extraImplentors)
		{
			MonoBehaviour[] behaviours = gameObject.GetComponents<MonoBehaviour>();
			object[] implementors = new object[behaviours.Length + 1];
			behaviours.CopyTo(implementors, 0);
			implementors[behaviours.Length] = new TargetTrackingComponent();
			return new WeaponEntityDescriptor(implementors);
		}
	}
}
