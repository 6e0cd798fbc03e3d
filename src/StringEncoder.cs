using UnityEngine;

/// <summary>
/// Scene helpers.
/// </summary>
internal static class StringEncoder
{
	/// <summary>
	/// The object at the top of the transform's hierarchy.
	/// </summary>
	public static GameObject GetRoot(Transform transform)
	{
		while (transform.parent != null)
			transform = transform.parent;
		return transform.gameObject;
	}

	/// <summary>
	/// The transform of the entity the object belongs to: the top of its hierarchy, where a
	/// machine keeps its rigidbody.
	/// </summary>
	public static Transform GetLocalPlayerEntityTransform(Transform transform)
	{
		return GetRoot(transform).transform;
	}
}
