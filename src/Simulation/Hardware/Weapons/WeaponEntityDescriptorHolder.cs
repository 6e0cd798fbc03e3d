using Svelto.ECS;
using UnityEngine;

namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// Builds the weapon's descriptor from the MonoBehaviours on its object.
	/// </summary>
	internal sealed class WeaponEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
	{
		public EntityDescriptor BuildDescriptorType(params object[] extraImplentors)
		{
			return new WeaponEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
		}
	}
}
