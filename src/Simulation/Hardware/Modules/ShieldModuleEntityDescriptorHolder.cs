/*
 * Builds the shield module's entity descriptor, handing it every MonoBehaviour attached to this
 * GameObject, including this holder, as implementors.
 */
namespace Simulation.Hardware.Modules
{
    using Svelto.ECS;
    using UnityEngine;

    public class ShieldModuleEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new ShieldModuleEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
