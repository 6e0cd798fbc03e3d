/*
 * Holds a read-write flag that says whether audio is playing.
 */
using UnityEngine;

internal interface IAudioPlayState
{
    bool audioPlaying { get; set; }
}
