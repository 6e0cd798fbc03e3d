/// <summary>
/// A context that creates its modules.
/// </summary>
internal interface IContextRoot
{
}
