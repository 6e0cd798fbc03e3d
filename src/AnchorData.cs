/// <summary>
/// Anchor data of a screen.
/// </summary>
internal struct AnchorData
{
}
