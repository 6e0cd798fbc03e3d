// Stand-in for NGUI's widgets (UIWidget with its top and bottom anchors at absolute pixel offsets, and UILabel with its text): components that keep what they are given, since nothing is drawn here.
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

internal class UILabel : UIWidget
{
	public string text;
}
