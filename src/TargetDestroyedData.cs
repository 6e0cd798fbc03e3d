using UnityEngine;

/// <summary>
/// A target as it was when destroyed: where its centre was, how it was turned and moving, and
/// which target it is.
/// </summary>
internal struct TargetDestroyedData
{
	public readonly Vector3 Centre;
	public readonly Quaternion Rotation;
	public readonly int TargetId;
	public readonly Vector3 Velocity;
	public readonly Vector3 AngularVelocity;

	public TargetDestroyedData(Vector3 centre, Quaternion rotation, int targetId, Vector3 velocity, Vector3 angularVelocity)
	{
		Centre = centre;
		Rotation = rotation;
		TargetId = targetId;
		Velocity = velocity;
		AngularVelocity = angularVelocity;
	}
}
