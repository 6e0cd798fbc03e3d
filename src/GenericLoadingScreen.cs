using UnityEngine;

/// <summary>
/// The loading screen's view: its text and how opaque its background is.
/// </summary>
internal sealed class GenericLoadingScreen : MonoBehaviour
{
	public string text;
	public float BackgroundOpacity = 0.8f;
}
