/// <summary>
/// Names the audio library knows the game's audio events by.
/// </summary>
internal static class AudioFabricEvent
{
	public static string Name(AudioFabricGameEvents audioEvent)
	{
		return audioEvent.ToString();
	}
}
