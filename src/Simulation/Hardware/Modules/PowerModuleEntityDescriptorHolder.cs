/*
 * Builds the power module's entity descriptor, passing every MonoBehaviour on this GameObject,
 * this holder too, as implementors.
 */
namespace Simulation.Hardware.Modules
{
    using Svelto.ECS;
    using UnityEngine;

    class PowerModuleEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new PowerModuleEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
