// Stand-in for NGUI's widgets (UIWidget, and UILabel with its text): components that keep what they are given, since nothing is drawn here.
public class UIWidget : UnityEngine.MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text;
}
