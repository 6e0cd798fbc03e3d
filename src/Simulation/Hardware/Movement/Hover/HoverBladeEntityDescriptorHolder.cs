/*
 * Builds the hover blade's entity descriptor, passing every MonoBehaviour on this GameObject, this
 * holder included, as implementors.
 */
namespace Simulation.Hardware.Movement.Hover
{
    using Svelto.ECS;
    using UnityEngine;

    class HoverBladeEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new HoverBladeEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
