/*
 * Builds the insect leg's entity descriptor, passing every MonoBehaviour on this GameObject, this
 * holder included, as implementors.
 */
namespace Simulation.Hardware.Movement.InsectLegs
{
    using Svelto.ECS;
    using UnityEngine;

    class InsectLegEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new InsectLegEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
