/*
 * An ES component that can be told to stop its audio.
 */
using Svelto.ES.Legacy;

internal interface IAudioStoppable : IComponent
{
    void StopAudio();
}
