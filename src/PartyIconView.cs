using UnityEngine;

/// <summary>
/// A party member's icon.
/// </summary>
internal sealed class PartyIconView : MonoBehaviour
{
}
