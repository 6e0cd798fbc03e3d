using UnityEngine;

/// <summary>
/// The minimap's object, which holds the markers shown on it.
/// </summary>
internal sealed class MinimapContainer : MonoBehaviour
{
	/// <summary>
	/// The marker keeps its place on the minimap.
	/// </summary>
	public void Attach(GameObject marker)
	{
		Vector3 localPosition = marker.transform.localPosition;
		marker.transform.parent = transform;
		marker.transform.localPosition = localPosition;
	}
}
