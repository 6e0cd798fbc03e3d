/// <summary>
/// Lets the local player teleport its machine away.
/// </summary>
internal sealed class LocallyControlTeleportAway : UnityEngine.MonoBehaviour
{
}
