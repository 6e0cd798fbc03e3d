using Simulation;
using UnityEngine;

/// <summary>
/// The minimap's view: its sizes, zoom and timings as set on it, whether it is in ping mode, the
/// marker prefab of each kind of ping, and its cursors.
/// </summary>
internal sealed class MinimapView : MonoBehaviour, IMinimapView
{
	public bool zoomed;
	public float zoomedMapFactor = 2f;
	public float closeTime = 0.5f;
	public float scaledHalfMapSize = 64f;
	public float unscaledHalfMapSize = 64f;
	public string[] pingIndicatorNames = { "PingIndicator" };
	public Vector2 pixelOffset;
	public Texture2D defaultMouseCursor;
	public Texture2D pingMouseCursor;
	bool pingContextActive;
	bool canPing = true;

	public bool GetIsMinimapZoomed() { return zoomed; }
	public bool GetIsPingContextActive() { return pingContextActive; }
	public float GetZoomedMapFactor() { return zoomedMapFactor; }
	public float GetCloseTime() { return closeTime; }
	public float GetScaledHalfMapSize() { return scaledHalfMapSize; }
	public float GetUnscaledHalfMapSize() { return unscaledHalfMapSize; }
	public bool GetCanPing() { return canPing; }

	/// <summary>
	/// Throws for a kind of ping with no marker.
	/// </summary>
	public string GetPingIndicatorNameOfType(PingType pingType) { return pingIndicatorNames[(int)pingType]; }

	public Vector2 GetPixelOffset() { return pixelOffset; }
	public Texture2D GetDefaultMouseCursor() { return defaultMouseCursor; }
	public Texture2D GetPingMouseCursor() { return pingMouseCursor; }
	public void SetIsPingContextActive(bool isActive) { pingContextActive = isActive; }
	public void SetCanPing(bool value) { canPing = value; }

	/// <summary>
	/// The map scales up by its zoom factor when zoomed.
	/// </summary>
	public void ToggleMinimap()
	{
		zoomed = !zoomed;
		scaledHalfMapSize = zoomed ? unscaledHalfMapSize * zoomedMapFactor : unscaledHalfMapSize;
	}
}
