/// <summary>
/// Lets healers cure the local machine.
/// </summary>
internal sealed class CurableLocalPlayer : UnityEngine.MonoBehaviour
{
}
