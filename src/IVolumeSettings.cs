using System;

/// <summary>
/// The three stored audio volumes, and the listeners told when they are stored.
/// </summary>
internal interface IVolumeSettings
{
	void AddVolumesListener(Action<float, float, float> listener);

	bool HasStoredVolumes();

	float GetFirstVolume();

	float GetSecondVolume();

	float GetThirdVolume();

	void SetVolumes(float first, float second, float third);

	void ClearListeners();
}
