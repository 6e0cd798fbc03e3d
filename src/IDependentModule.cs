/// <summary>
/// A module whose listeners hear the values it reads.
/// </summary>
internal interface IDependentModule<T> : IModule
{
	void AddListener(System.Action<T> listener);
}
