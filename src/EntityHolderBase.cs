/// <summary>
/// Holds the data of an entity for the code that reads it.
/// </summary>
internal abstract class EntityHolderBase
{
}
