// Stand-in for NGUI's UICamera: the object under the mouse, which the host or a test sets.
using UnityEngine;

internal static class UICamera
{
	public static GameObject hoveredObject;
}
