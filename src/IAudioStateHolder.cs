/// <summary>
/// Stores, as a settable string, the audio an implementer is playing.
/// </summary>
internal interface IAudioStateHolder
{
    string playingAudio { get; set; }
}
