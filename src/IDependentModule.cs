/// <summary>
/// A module that depends on another.
/// </summary>
internal interface IDependentModule<T> : IModule
{
}
