/*
 * Builds the generic module entity descriptor from all MonoBehaviours on this GameObject; the
 * method is public, so it can be called without the interface.
 */
namespace Simulation.Hardware.Modules
{
    using Svelto.ECS;
    using UnityEngine;

    class ModuleEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        public EntityDescriptor BuildDescriptorType(params object[] extraImplentors)
        {
            return new ModuleEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
