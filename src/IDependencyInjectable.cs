/// <summary>
/// Lets an object run code once its dependencies have been injected.
/// </summary>
internal interface IDependencyInjectable
{
    void OnDependenciesInjected();
}
