namespace Simulation
{
	/// <summary>
	/// The marker that shows where an EMP module will strike.
	/// </summary>
	internal sealed class EmpTargetingLocatorMonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
