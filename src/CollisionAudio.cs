/// <summary>
/// Plays the sounds of the local machine's collisions.
/// </summary>
internal sealed class CollisionAudio : UnityEngine.MonoBehaviour
{
}
