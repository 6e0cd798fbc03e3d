/// <summary>
/// A module a ContextBase creates.
/// </summary>
internal interface IModule
{
}
