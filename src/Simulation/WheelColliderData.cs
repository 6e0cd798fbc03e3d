namespace Simulation
{
	/// <summary>
	/// One wheel collider of a wheel part.
	/// </summary>
	internal sealed class WheelColliderData
	{
		public UnityEngine.WheelCollider wheelCollider;
	}
}
