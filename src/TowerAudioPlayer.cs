/// <summary>
/// Plays a tower's sounds.
/// </summary>
internal class TowerAudioPlayer
{
	/// <summary>
	/// The sound is posted to the audio library; it plays at the given transform for the given
	/// seconds.
	/// </summary>
	public void Play(AudioFabricGameEvents sound, float seconds, UnityEngine.Transform at)
	{
		Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(sound));
	}
}
