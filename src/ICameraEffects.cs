/*
 * Exposes a writable switch for effect scripts and a read-only GameObject for the stun sound.
 */
using Simulation;
using UnityEngine;

internal interface ICameraEffects
{
    bool enableEffectsScripts { get; set; }
    GameObject cameraStunSoundObject { get; }
}
