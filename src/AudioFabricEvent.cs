/// <summary>
/// Names the audio library knows the game's audio events by.
/// </summary>
internal static class AudioFabricEvent
{
	/// <summary>
	/// The event names by number.
	/// </summary>
	public static readonly EventNames StringEvents = new EventNames();

	public static string Name(AudioFabricGameEvents audioEvent)
	{
		return audioEvent.ToString();
	}

	internal sealed class EventNames
	{
		public string this[int audioEvent]
		{
			get { return Name((AudioFabricGameEvents)audioEvent); }
		}
	}
}
