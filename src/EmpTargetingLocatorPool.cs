/*
 * Pools EMP targeting locator objects; for both recycle overloads, the base pool takes the entry
 * back first and then its GameObject is deactivated.
 */
using UnityEngine;
using Simulation;

internal sealed class EmpTargetingLocatorPool : ObjectPool<EmpTargetingLocatorMonoBehaviour>
{
    public override void Recycle(EmpTargetingLocatorMonoBehaviour recycledEntry, int instanceId)
    {
        base.Recycle(recycledEntry, instanceId);
        recycledEntry.gameObject.SetActive(false);
    }
    
    public override void Recycle(EmpTargetingLocatorMonoBehaviour recycledEntry, string prefabPath)
    {
        base.Recycle(recycledEntry, prefabPath);
        recycledEntry.gameObject.SetActive(false);
    }
}
