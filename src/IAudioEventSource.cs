/*
 * Holds a read-write string that names an audio event.
 */
using UnityEngine;

internal interface IAudioEventSource
{
    string audioEvent { get; set; }
}
