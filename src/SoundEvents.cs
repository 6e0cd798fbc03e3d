/// <summary>
/// Sounds and the layer audio-related scripts share.
/// </summary>
internal static class SoundEvents
{
	/// <summary>
	/// The step of a mech leg on the local player's machine, and on an AI machine.
	/// </summary>
	public const AudioFabricGameEvents MechLegStep = AudioFabricGameEvents.MechLegStep;
	public const AudioFabricGameEvents MechLegStepAi = AudioFabricGameEvents.MechLegStepAi;

	/// <summary>
	/// Objects on this layer keep it when a cube is shown as a preview.
	/// </summary>
	public const int ExcludedLayer = 2;

	/// <summary>
	/// A fusion tower rebuilding after a capture.
	/// </summary>
	public const AudioFabricGameEvents FusionTowerRebuild = AudioFabricGameEvents.FusionTowerRebuild;
}
