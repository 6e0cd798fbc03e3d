/*
 * Returns an array of ParticleSystems and a separate bool array of particle states.
 */
using UnityEngine;

internal interface IParticleGroup
{
    ParticleSystem[] GetParticleSystems();
    bool[] GetParticleStates();
}
