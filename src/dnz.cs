/// <summary>
/// Data of an entity.
/// </summary>
internal class dnz
{
}
