/// <summary>
/// Builds MonoBehaviours through the given builder and hands them their dependencies.
/// </summary>
internal interface IMonoBehaviourFactory
{
	T Build<T>(System.Func<T> build) where T : UnityEngine.MonoBehaviour;
}
