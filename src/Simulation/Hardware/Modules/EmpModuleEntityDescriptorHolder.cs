/*
 * Builds the EMP module's entity descriptor from every MonoBehaviour on this GameObject, this
 * holder included, as implementors.
 */
namespace Simulation.Hardware.Modules
{
    using Svelto.ECS;
    using UnityEngine;

    public class EmpModuleEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] extraImplentors)
        {
            return new EmpModuleEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
