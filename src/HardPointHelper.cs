using UnityEngine;

/// <summary>
/// Reads the look of a hard point.
/// </summary>
internal static class HardPointHelper
{
	/// <summary>
	/// The way the hard point's object faces.
	/// </summary>
	public static Vector3 GetVisualForwardFromHardPoint(ITransformComponent hardPoint)
	{
		return hardPoint.T.forward;
	}
}
