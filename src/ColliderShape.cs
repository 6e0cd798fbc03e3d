/// <summary>
/// A simple collider shape of a healer's volume.
/// </summary>
internal struct ColliderShape
{
}
