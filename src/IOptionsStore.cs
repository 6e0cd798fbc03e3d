using Simulation;
using UnityEngine;

/// <summary>
/// Keeps display options as getter and setter pairs. These are an int quality level, slot number
/// and display mode, a Byte3 tint colour, and bool flags for glow, shadow, trail and flash.
/// </summary>
internal interface IOptionsStore
{
	int GetQualityLevel();
	void SetQualityLevel(int level);
	int GetSlotNumber();
	void SetSlotNumber(int slot);
	int GetDisplayMode();
	void SetDisplayMode(int mode);
	Byte3 GetTintColor();
	void SetTintColor(Byte3 color);
	bool IsGlowEnabled();
	void SetGlowEnabled(bool enabled);
	bool IsShadowEnabled();
	void SetShadowEnabled(bool enabled);
	bool IsTrailEnabled();
	void SetTrailEnabled(bool enabled);
	bool IsFlashEnabled();
	void SetFlashEnabled(bool enabled);
}
