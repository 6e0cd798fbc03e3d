using UnityEngine;

/// <summary>
/// A GUI widget that hands itself to the component it belongs to.
/// </summary>
internal class InteractionData : MonoBehaviour
{
}
