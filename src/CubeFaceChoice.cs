/// <summary>
/// A cube face choice.
/// </summary>
internal struct CubeFaceChoice
{
}
