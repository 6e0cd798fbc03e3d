/*
 * Builds the mech leg's entity descriptor, passing every MonoBehaviour on this GameObject, this
 * holder included, as implementors.
 */
namespace Simulation.Hardware.Movement.MechLegs
{
    using Svelto.ECS;
    using UnityEngine;

    class MechLegEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new MechLegEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
