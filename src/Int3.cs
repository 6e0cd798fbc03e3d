/// <summary>
/// A grid position of three ints.
/// </summary>
internal struct Int3
{
}
