using UnityEngine;

/// <summary>
/// Marks the object at the centre of a machine, where its sounds come from.
/// </summary>
internal sealed class MachineCenter : MonoBehaviour
{
}
