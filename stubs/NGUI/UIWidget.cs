// Stand-in for NGUI's widgets (UIWidget with its top and bottom anchors at absolute pixel offsets): components that keep what they are given, since nothing is drawn here.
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
