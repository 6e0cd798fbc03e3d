using System;
using UnityEngine;

/// <summary>
/// The corners of the battle map, low and high; listeners hear each time they are set.
/// </summary>
internal sealed class MapBoundsProvider
{
	Action<Transform, Transform> onBoundsChanged = delegate { };

	public void AddBoundsListener(Action<Transform, Transform> listener)
	{
		onBoundsChanged += listener;
	}

	public void RemoveBoundsListener(Action<Transform, Transform> listener)
	{
		onBoundsChanged -= listener;
	}

	public void SetBounds(Transform min, Transform max)
	{
		onBoundsChanged(min, max);
	}
}
