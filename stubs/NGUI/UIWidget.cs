// Stand-in for NGUI's UIWidget: a widget with its top and bottom anchors, each at an absolute offset in pixels.
using UnityEngine;

internal class UIWidget : MonoBehaviour
{
	internal sealed class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
}
