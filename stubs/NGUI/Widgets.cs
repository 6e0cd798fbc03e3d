// Stand-in for NGUI's widgets the HUD uses (UILabel, UISlider, UISprite, AnimatedColor): components that keep the text, value and colour they are given.
using UnityEngine;

internal class UILabel : UIWidget
{
	public string text;
}

/// <summary>
/// Its value is held between 0 and 1; ForceUpdate counts the redraws it was asked for.
/// </summary>
public class UISlider : MonoBehaviour
{
	float sliderValue;
	internal int redraws;

	public float value
	{
		get { return sliderValue; }
		set { sliderValue = Mathf.Clamp01(value); }
	}

	public void ForceUpdate()
	{
		redraws++;
	}
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class AnimatedColor : MonoBehaviour
{
	public Color color = Color.white;
}
