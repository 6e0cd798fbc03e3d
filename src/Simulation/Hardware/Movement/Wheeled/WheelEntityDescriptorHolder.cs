namespace Simulation.Hardware.Movement.Wheeled
{
    using Svelto.ECS;
    using UnityEngine;

    class WheelEntityDescriptorHolder : MonoBehaviour, IEntityDescriptorHolder
    {
        EntityDescriptor IEntityDescriptorHolder.BuildDescriptorType(params object[] a)
        {
            // Only MonoBehaviours on this GameObject become implementors, not those on children.
            return new WheelEntityDescriptor(gameObject.GetComponents<MonoBehaviour>());
        }
    }
}
